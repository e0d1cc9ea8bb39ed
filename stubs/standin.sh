#!/usr/bin/env bash
# STAND-IN (not part of the product): sets up and starts the local stand-in for the product's
# OpenEdge databases. Installs PostgreSQL, unixODBC and psqlODBC (Debian packages) when missing,
# runs a PostgreSQL cluster of its own on 127.0.0.1:$PROMUN_PG_PORT as the postgres user, creates
# the databases rec, inc, promun, exd, hrs, arc (schema pub), loads the tables generated from
# Telvonex.Dalrofen.Shared's table classes plus every stubs/schema/<db>.*.sql, adds SYSPROGRESS catalog views, and
# starts the SELECT TOP proxy on 127.0.0.1:$PROMUN_PROXY_PORT (the port the product connects to).
# Idempotent; run as root. Exits once everything is up (the servers keep running).
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(dirname "$HERE")"
BASE="${PROMUN_PG_BASE:-/var/tmp/promun-pg}"
PG_PORT="${PROMUN_PG_PORT:-55432}"
PROXY_PORT="${PROMUN_PROXY_PORT:-55433}"
DBS="rec inc promun exd hrs arc"

# 1. packages
need=()
compgen -G "/usr/lib/postgresql/*/bin/initdb" >/dev/null || need+=(postgresql)
command -v odbcinst >/dev/null || need+=(unixodbc)
compgen -G "/usr/lib/*/odbc/psqlodbcw.so" >/dev/null || need+=(odbc-postgresql)
if ((${#need[@]})); then
  echo "standin: installing ${need[*]}"
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq "${need[@]}" >/dev/null
fi
if ! odbcinst -q -d -n "PostgreSQL Unicode" >/dev/null 2>&1; then
  printf '[PostgreSQL Unicode]\nDescription=PostgreSQL ODBC driver (Unicode version)\nDriver=psqlodbcw.so\nSetup=libodbcpsqlS.so\n' > /tmp/promun-odbcinst.ini
  odbcinst -i -d -f /tmp/promun-odbcinst.ini >/dev/null
fi
PGBIN="$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)"

# 2. cluster
as_pg() { runuser -u postgres -- "$@"; }
mkdir -p "$BASE"
chown postgres:postgres "$BASE"
exec 9>"$BASE/.lock"
flock 9   # one setup at a time
init_cluster() {
  rm -rf "$BASE/data"
  as_pg "$PGBIN/initdb" -D "$BASE/data" -U postgres -E UTF8 --locale=C.UTF-8 -A trust >/dev/null
}
start_cluster() {
  as_pg "$PGBIN/pg_ctl" -D "$BASE/data" -l "$BASE/postgres.log" -w -t 60 \
    -o "-c listen_addresses=127.0.0.1 -p $PG_PORT -k $BASE -c max_connections=300 -c fsync=off" start >/dev/null 9>&-
}
[ -s "$BASE/data/PG_VERSION" ] || init_cluster
if ! "$PGBIN/pg_isready" -q -h 127.0.0.1 -p "$PG_PORT"; then
  # a postmaster.pid left by a machine restart may name a pid now used by another process
  pid="$(head -1 "$BASE/data/postmaster.pid" 2>/dev/null || true)"
  [ -n "$pid" ] && [ "$(cat "/proc/$pid/comm" 2>/dev/null)" != postgres ] && rm -f "$BASE/data/postmaster.pid"
  # a cluster that cannot start (e.g. left broken by a machine restart) is made anew: it is only a stand-in
  start_cluster || { echo "standin: PostgreSQL did not start, re-initialising $BASE/data" >&2; init_cluster; start_cluster; }
fi
psql_() { as_pg psql -h 127.0.0.1 -p "$PG_PORT" -U postgres -X -q -v ON_ERROR_STOP=1 "$@"; }

# 3. databases and schema (reloaded when the generated schema or a stubs/schema file changes)
GEN="$BASE/generated"
python3 "$HERE/genschema.py" "$ROOT" "$GEN" >/dev/null
psql_ -d postgres -tAc "SELECT 1 FROM pg_roles WHERE rolname='promun'" | grep -q 1 \
  || psql_ -d postgres -c "CREATE ROLE promun LOGIN SUPERUSER PASSWORD 'promun'"
for db in $DBS; do
  files=("$GEN/$db.sql")
  for f in "$HERE"/schema/"$db".*.sql; do [ -e "$f" ] && files+=("$f"); done
  sum="$(cat "$HERE/standin.sh" "$HERE/sysprogress.sql" "${files[@]}" | sha256sum | cut -c1-64)"
  psql_ -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname='$db'" | grep -q 1 \
    || psql_ -d postgres -c "CREATE DATABASE $db OWNER promun"
  have="$(psql_ -d "$db" -tAc "SELECT obj_description('pub'::regnamespace)" 2>/dev/null || true)"
  [ "$have" = "$sum" ] && continue
  echo "standin: loading schema into $db"
  {
    echo "SET client_min_messages = warning; DROP SCHEMA IF EXISTS pub CASCADE; DROP SCHEMA IF EXISTS sysprogress CASCADE;"
    echo "CREATE SCHEMA pub AUTHORIZATION promun; CREATE SCHEMA sysprogress AUTHORIZATION promun;"
    echo "ALTER DATABASE $db SET search_path = pub, public;"
    echo "SET search_path = pub, public;"
    cat "${files[@]}" "$HERE/sysprogress.sql"
    echo "GRANT ALL ON ALL TABLES IN SCHEMA pub TO promun;"
    echo "COMMENT ON SCHEMA pub IS '$sum';"
  } | psql_ -d "$db" >/dev/null
done

# 4. SELECT TOP proxy (the product's connection strings point at it)
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
if ! port_open "$PROXY_PORT"; then
  setsid nohup python3 "$HERE/topproxy.py" "$PROXY_PORT" "$PG_PORT" >"$BASE/proxy.log" 2>&1 </dev/null 9>&- &
  echo $! > "$BASE/proxy.pid"
  for _ in $(seq 50); do port_open "$PROXY_PORT" && break; sleep 0.1; done
  port_open "$PROXY_PORT" || { echo "standin: proxy did not start, see $BASE/proxy.log" >&2; exit 1; }
fi
# 5. one system DSN per database (named after it), for the admin connections page, which connects by DSN
for db in $DBS; do
  printf '[%s]\nDriver=PostgreSQL Unicode\nServername=127.0.0.1\nPort=%s\nDatabase=%s\nBoolsAsChar=0\nSSLmode=disable\n' \
    "$db" "$PROXY_PORT" "$db" > "$BASE/dsn.ini"
  odbcinst -i -s -l -f "$BASE/dsn.ini" >/dev/null
done
echo "standin: up (PostgreSQL 127.0.0.1:$PG_PORT, ODBC via proxy 127.0.0.1:$PROXY_PORT, databases: $DBS)"
