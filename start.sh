#!/bin/bash
# Starts the program: PostgreSQL and the SQL Server stand-in (db/start.sh, the database made from db/ when it
# is missing), the printer's stand-in (stubs/Printer/start.sh), then Calculation.exe under Mono in its output
# folder (where its settings files lie).
set -e
cd "$(dirname "$0")"
[ -f bin/Debug/net48/Calculation.exe ] || dotnet build Calculation.csproj -nologo -v q
bash db/start.sh
bash stubs/Printer/start.sh
cd bin/Debug/net48
MONO_IOMAP=all LANG=ru_RU.UTF-8 exec mono Calculation.exe
