#!/bin/bash
# Stops the SQL Server stand-in and the PostgreSQL server that db/start.sh started.
STATE=${CALC_STATE:-/var/tmp/calculation}
PGDATA=$STATE/pgdata
PGBIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)
if [ -f "$STATE/sqlserver.pid" ]; then
    kill "$(cat "$STATE/sqlserver.pid")" 2>/dev/null && echo "SQL Server stand-in: stopped"
    rm -f "$STATE/sqlserver.pid"
fi
if [ -f "$PGDATA/PG_VERSION" ]; then
    if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDATA" -m fast stop >/dev/null 2>&1
    else "$PGBIN/pg_ctl" -D "$PGDATA" -m fast stop >/dev/null 2>&1; fi && echo "PostgreSQL: stopped"
fi
exit 0
