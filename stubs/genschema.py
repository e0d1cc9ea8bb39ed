#!/usr/bin/env python3
# STAND-IN (not part of the product): generates the PostgreSQL schema that stands in for the
# product's OpenEdge databases. Reads every [TableMetadata("PUB.<table>", "<db>")] class under
# Telvonex.Dalrofen.Shared/src and writes one CREATE TABLE per class into
# <out>/<db>.sql (schema pub, column names from the nested Columns constants, else the property
# name, '_' read as '-'). Logical (bool) columns are smallint so that the given SQL's `= 1` / `= 0` runs as written.
# Usage: genschema.py <repo-root> <out-dir>
import os, re, sys

root, out = sys.argv[1], sys.argv[2]
src = os.path.join(root, "Telvonex.Dalrofen.Shared", "src")
ATTR = re.compile(r'TableMetadata\(\s*@?"((?:[^"\\]|\\.)*)"\s*,\s*(?:schema\s*:\s*)?"(\w+)"')
CLASS = re.compile(r'\bclass\s+(\w+)')
CONST = re.compile(r'const\s+string\s+@?(\w+)\s*=\s*(@"(?:[^"]|"")*"|"(?:[^"\\]|\\.)*")\s*;')
PROP = re.compile(r'^\s*public\s+(?:virtual\s+)?([\w.?]+)\s+@?(\w+)\s*\{\s*get\s*;\s*(?:set|init)\s*;\s*\}', re.M)
TYPES = {"string": "varchar DEFAULT ''", "int": "integer DEFAULT 0", "decimal": "numeric DEFAULT 0",
         "bool": "smallint DEFAULT 0", "long": "bigint DEFAULT 0"}

def unesc(s):
    if s.startswith('@"'): return s[2:-1].replace('""', '"')
    if s.startswith('"'): s = s[1:-1]
    return s.replace('\\"', '"').replace('\\\\', '\\')

def coltype(t, col):
    t = t.replace("System.", "")
    null = t.endswith("?")
    t = t.rstrip("?")
    if t == "DateTime":
        return "timestamp" if re.search(r"time|stamp|_at$|-at$", col) else "date"
    return TYPES[t].split(" DEFAULT")[0] if null else TYPES[t]

def strip_comments(t):
    """C# source without // and /* */ comments (string literals kept)."""
    out, i, n = [], 0, len(t)
    while i < n:
        if t.startswith("//", i):
            i = t.find("\n", i); i = n if i == -1 else i
        elif t.startswith("/*", i):
            j = t.find("*/", i + 2); i = n if j == -1 else j + 2
        elif t.startswith('@"', i) or t[i] == '"':
            j = i + (2 if t[i] == "@" else 1)
            while j < n:
                if t[i] == "@" and t.startswith('""', j): j += 2; continue
                if t[i] != "@" and t[j] == "\\": j += 2; continue
                if t[j] == '"': break
                j += 1
            out.append(t[i:j + 1]); i = j + 1
        else:
            out.append(t[i]); i += 1
    return "".join(out)

def body_of(text, start):
    """Text of the class body whose opening brace follows start."""
    i = text.index("{", start); depth = 0
    for j in range(i, len(text)):
        depth += {"{": 1, "}": -1}.get(text[j], 0)
        if depth == 0: return text[i + 1:j]
    return text[i + 1:]

tables = {}
for d, _, files in os.walk(src):
    for f in sorted(files):
        if not f.endswith(".cs"): continue
        text = strip_comments(open(os.path.join(d, f), encoding="utf-8-sig").read())
        for m in ATTR.finditer(text):
            name, db = unesc(m.group(1)), m.group(2).lower()
            table = name.split(".", 1)[1]
            # unquoted OpenEdge names are case-insensitive: PostgreSQL folds them to lower case
            table = table.strip('"') if table.startswith('"') else table.lower()
            cm = CLASS.search(text, m.end())
            body = body_of(text, cm.end())
            consts = {}
            nested = re.search(r'class\s+Columns\b', body)
            if nested:
                consts = {k: unesc(v).strip('"') for k, v in CONST.findall(body_of(body, nested.end()))}
            # properties of the class itself (drop nested class bodies)
            flat, k = body, 0
            while (n := re.search(r'\bclass\s+\w+', flat[k:])):
                s = k + n.start(); inner = body_of(flat, s)
                e = flat.index(inner, s) + len(inner) + 1
                flat = flat[:s] + flat[e:]; k = s
            cols = {}
            for t, p in PROP.findall(flat):
                if t.replace("System.", "").rstrip("?") not in ("string", "int", "decimal", "bool", "long", "DateTime"): continue
                # no Columns constant: OpenEdge names use hyphens where C# has '_'
                # (tables whose own name has '_', e.g. outbox_messages, keep them)
                col = consts.get(p, p if "_" in table else p.replace("_", "-"))
                cols.setdefault(col.lower(), (col, coltype(t, col)))
            key = (db, table.lower())
            if key in tables:  # same table described twice: union of columns
                for c, v in cols.items(): tables[key][1].setdefault(c, v)
            else:
                tables[key] = (table, cols)

by_db = {}
for (db, _), (table, cols) in sorted(tables.items()):
    body = ",\n".join(f'  "{c}" {t}' for c, t in cols.values())
    by_db.setdefault(db, []).append(f'CREATE TABLE IF NOT EXISTS pub."{table}" (\n{body}\n);\n')
os.makedirs(out, exist_ok=True)
for db, stmts in by_db.items():
    with open(os.path.join(out, f"{db}.sql"), "w") as fh:
        fh.write("".join(stmts))
print(" ".join(f"{db}:{len(s)}" for db, s in sorted(by_db.items())))
