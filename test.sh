#!/bin/bash
# Installs what is missing on a Debian machine, builds everything, starts a fresh database with the
# SQL Server stand-in and the printer's stand-in, and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
[ -x /usr/lib/postgresql/15/bin/postgres ] || ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 || need+=(postgresql)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
dotnet build Calculation.sln -nologo -v q
if [ -f db/start.sh ]; then bash db/start.sh --fresh; fi
bash stubs/Printer/start.sh
export MONO_IOMAP=all LANG=ru_RU.UTF-8 DOTNET_CLI_UI_LANGUAGE=en
set +e
xvfb-run -a dotnet test tests/Calculation.Tests/Calculation.Tests.csproj --no-build -nologo 2>&1 | tee /tmp/calculation-tests.log
rc=${PIPESTATUS[0]}
line=$(grep -E "Passed!|Failed!" /tmp/calculation-tests.log | tail -1)
passed=$(echo "$line" | sed -n 's/.*Passed: *\([0-9]*\).*/\1/p')
failed=$(echo "$line" | sed -n 's/.*Failed: *\([0-9]*\),.*/\1/p')
echo "${passed:-0} passed, ${failed:-0} failed"
exit $rc
