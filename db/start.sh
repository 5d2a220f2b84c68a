#!/bin/bash
# Starts what the program needs: PostgreSQL (own data directory), the database made from db/*.sql when it
# is missing, and the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1.
#   db/start.sh           start whatever is not running yet
#   db/start.sh --fresh   drop and recreate the database (and restart the stand-in), for the tests
#   db/stop.sh            stop both
# Settings (environment): CALC_STATE (state dir, default /var/tmp/calculation), CALC_PGPORT (5433),
# CALC_DB (calculation), SQLSERVER_PORT (1433).
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
STATE=${CALC_STATE:-/var/tmp/calculation}
PGDATA=$STATE/pgdata
PGPORT=${CALC_PGPORT:-5433}
DBNAME=${CALC_DB:-calculation}
SQLPORT=${SQLSERVER_PORT:-1433}
STUB=$ROOT/stubs/SqlServer
STUB_DLL=$STUB/bin/Release/net10.0/SqlServer.dll
FRESH=0
[ "$1" = "--fresh" ] && FRESH=1

PGBIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)
[ -x "$PGBIN/pg_ctl" ] || { echo "PostgreSQL server binaries not found (apt-get install postgresql)"; exit 1; }

# Runs a command as the database's OS user (postgres when we are root, else ourselves).
as_pg() {
    if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi
}
psql_do() { as_pg "$PGBIN/psql" -h 127.0.0.1 -p "$PGPORT" -U postgres -X -q -v ON_ERROR_STOP=1 "$@"; }
port_open() { (exec 3<>/dev/tcp/127.0.0.1/"$1") 2>/dev/null; }

mkdir -p "$STATE"
chmod 755 "$STATE"
if [ ! -f "$PGDATA/PG_VERSION" ]; then
    mkdir -p "$PGDATA"
    [ "$(id -u)" = 0 ] && chown postgres: "$PGDATA"
    as_pg "$PGBIN/initdb" -D "$PGDATA" -U postgres --auth=trust --encoding=UTF8 --locale=C.UTF-8 >/dev/null
    echo "PostgreSQL: new data directory $PGDATA"
fi
if as_pg "$PGBIN/pg_ctl" -D "$PGDATA" status >/dev/null 2>&1; then
    echo "PostgreSQL: already running on 127.0.0.1:$PGPORT"
else
    as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/server.log" -w start \
        -o "-p $PGPORT -c listen_addresses=127.0.0.1 -c unix_socket_directories='' -c synchronous_commit=off -c max_connections=300" >/dev/null
    echo "PostgreSQL: started on 127.0.0.1:$PGPORT (data $PGDATA)"
fi

stop_stub() {
    if [ -f "$STATE/sqlserver.pid" ]; then
        kill "$(cat "$STATE/sqlserver.pid")" 2>/dev/null || true
        rm -f "$STATE/sqlserver.pid"
        for _ in $(seq 50); do port_open "$SQLPORT" || break; sleep 0.1; done
        echo "SQL Server stand-in: stopped"
    fi
}

EXISTS=$(psql_do -tAc "SELECT 1 FROM pg_database WHERE datname = '$DBNAME'")
if [ "$FRESH" = 1 ] && [ "$EXISTS" = 1 ]; then
    stop_stub
    psql_do -c "DROP DATABASE \"$DBNAME\" WITH (FORCE)"
    echo "Database $DBNAME: dropped"
    EXISTS=
fi
if [ "$EXISTS" != 1 ]; then
    psql_do -c "CREATE DATABASE \"$DBNAME\" TEMPLATE template0 ENCODING 'UTF8' LOCALE 'C.UTF-8' LOCALE_PROVIDER icu ICU_LOCALE 'und'"
    for f in "$STUB/prelude.sql" $(printf '%s\n' "$ROOT"/db/*.sql | LC_ALL=C sort); do
        [ -f "$f" ] || continue
        if ! psql_do -1 -d "$DBNAME" -f "$f" >/dev/null; then
            echo "Database $DBNAME: loading $f failed; database dropped"
            psql_do -c "DROP DATABASE \"$DBNAME\" WITH (FORCE)"
            exit 1
        fi
        echo "Database $DBNAME: loaded ${f#$ROOT/}"
    done
    echo "Database $DBNAME: created"
else
    echo "Database $DBNAME: exists"
fi

# Build the stand-in when its sources are newer than its build.
if [ ! -f "$STUB_DLL" ] || [ -n "$(find "$STUB" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$STUB_DLL")" ]; then
    stop_stub
    # a new file, not the old one rewritten: stand-ins of other states still run from the old one
    rm -f "$STUB_DLL"
    dotnet build "$STUB/SqlServer.csproj" -c Release -nologo -v q >"$STATE/sqlserver-build.log" 2>&1 \
        || { cat "$STATE/sqlserver-build.log"; echo "SQL Server stand-in: build failed"; exit 1; }
    echo "SQL Server stand-in: built"
fi

if port_open "$SQLPORT"; then
    echo "SQL Server stand-in: already answering on 127.0.0.1:$SQLPORT"
else
    setsid nohup dotnet "$STUB_DLL" --port "$SQLPORT" --db-dir "$ROOT/db" \
        --pg "Host=127.0.0.1;Port=$PGPORT;Username=postgres;Database=$DBNAME" \
        >"$STATE/sqlserver.log" 2>&1 </dev/null &
    echo $! >"$STATE/sqlserver.pid"
    for _ in $(seq 300); do port_open "$SQLPORT" && break; sleep 0.1; done
    port_open "$SQLPORT" || { cat "$STATE/sqlserver.log"; echo "SQL Server stand-in: did not start"; exit 1; }
    echo "SQL Server stand-in: started on 127.0.0.1:$SQLPORT (log $STATE/sqlserver.log)"
fi
