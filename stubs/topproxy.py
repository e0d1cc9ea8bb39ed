#!/usr/bin/env python3
# STAND-IN (not part of the product): a loopback proxy between psqlODBC and the PostgreSQL that
# stands in for OpenEdge. PostgreSQL lacks OpenEdge's `SELECT [DISTINCT] TOP n ...`; the proxy
# rewrites it to `SELECT ... LIMIT n` in the wire protocol's Query ('Q') and Parse ('P') messages
# and passes every other byte through unchanged, so the product's SQL stays as written; only in the
# replies, a missing table's error carries OpenEdge's (and ODBC's) SQLSTATE 42S02, not PostgreSQL's 42P01.
# Usage: topproxy.py <listen-port> <postgres-port>   (both on 127.0.0.1)
import asyncio, re, struct, sys

TOP = re.compile(r'^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s+(\d+)\s+', re.I)
UNTYPED = {80877103, 80877104}  # SSLRequest, GSSENCRequest: the Startup message follows untyped


def split_statements(sql):
    """Top-level statements of sql (split at ';' outside quotes and comments), separators kept."""
    parts, start, i, n = [], 0, 0, len(sql)
    while i < n:
        c = sql[i]
        if c in "'\"":
            j = sql.find(c, i + 1)
            while j != -1 and j + 1 < n and sql[j + 1] == c:
                j = sql.find(c, j + 2)
            i = n if j == -1 else j + 1
            continue
        if sql.startswith("--", i):
            j = sql.find("\n", i); i = n if j == -1 else j + 1; continue
        if sql.startswith("/*", i):
            j = sql.find("*/", i + 2); i = n if j == -1 else j + 2; continue
        if c == ";":
            parts.append(sql[start:i + 1]); start = i + 1
        i += 1
    parts.append(sql[start:])
    return parts


def rewrite(sql):
    out = []
    for stmt in split_statements(sql):
        m = TOP.match(stmt)
        if m:
            body = m.group(1) + stmt[m.end():]
            core = body.rstrip()
            end = ";" if core.endswith(";") else ""
            core = core[:-1].rstrip() if end else core
            stmt = f"{core}\nLIMIT {m.group(2)}{end}{body[len(body.rstrip()):]}"
        out.append(stmt)
    return "".join(out)


def rewrite_message(kind, body):
    if kind == b"Q":
        sql = body[:-1].decode("utf-8", "surrogateescape")
        new = rewrite(sql)
        return body if new == sql else new.encode("utf-8", "surrogateescape") + b"\0"
    if kind == b"P":
        name_end = body.index(b"\0")
        q_end = body.index(b"\0", name_end + 1)
        sql = body[name_end + 1:q_end].decode("utf-8", "surrogateescape")
        new = rewrite(sql)
        if new != sql:
            return body[:name_end + 1] + new.encode("utf-8", "surrogateescape") + body[q_end:]
    return body


async def client_to_server(reader, writer):
    startup = True
    while True:
        if startup:
            head = await reader.readexactly(4)
            (length,) = struct.unpack("!i", head)
            body = await reader.readexactly(length - 4)
            writer.write(head + body)
            startup = len(body) >= 4 and struct.unpack("!i", body[:4])[0] in UNTYPED
        else:
            head = await reader.readexactly(5)
            kind, length = head[:1], struct.unpack("!i", head[1:])[0]
            body = await reader.readexactly(length - 4)
            if kind in (b"Q", b"P"):
                body = rewrite_message(kind, body)
                head = kind + struct.pack("!i", len(body) + 4)
            writer.write(head + body)
        await writer.drain()


async def server_to_client(reader, writer):
    while data := await reader.read(65536):
        writer.write(data.replace(b"\0C42P01\0", b"\0C42S02\0"))
        await writer.drain()


async def handle(creader, cwriter, upstream_port):
    try:
        sreader, swriter = await asyncio.open_connection("127.0.0.1", upstream_port)
    except OSError:
        cwriter.close(); return
    tasks = [asyncio.ensure_future(client_to_server(creader, swriter)),
             asyncio.ensure_future(server_to_client(sreader, cwriter))]
    try:
        await asyncio.wait(tasks, return_when=asyncio.FIRST_COMPLETED)
    finally:
        for t in tasks:
            t.cancel()
        for t in tasks:  # a closed peer ends its side with an error: nothing to report
            try:
                await t
            except (asyncio.CancelledError, Exception):
                pass
        for w in (swriter, cwriter):
            w.close()


async def main(listen_port, upstream_port):
    server = await asyncio.start_server(lambda r, w: handle(r, w, upstream_port), "127.0.0.1", listen_port)
    async with server:
        await server.serve_forever()


if __name__ == "__main__":
    asyncio.run(main(int(sys.argv[1]), int(sys.argv[2])))
