#!/bin/bash
# Installs what is missing on a Debian machine, builds everything, starts a fresh database with the
# SQL Server stand-in and the printer's stand-in, and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
# test.sh --tests, under the X server that the last step starts: the test run. A test that runs past 3 minutes
# ends it (the test host is stopped and the test is named): a rare native crash of Mono's runtime can leave the
# host stalled in its crash report. Such an aborted run, and only that, runs once more on a fresh database;
# failed tests are not run again.
if [ "$1" = --tests ]; then
    for attempt in 1 2; do
        [ $attempt = 1 ] || { echo "The test run was aborted; running it once more."; bash db/start.sh --fresh; }
        dotnet test tests/Calculation.Tests/Calculation.Tests.csproj --no-build -nologo \
            --blame-hang-timeout 3m --blame-hang-dump-type none 2>&1 | tee /tmp/calculation-tests.log
        rc=${PIPESTATUS[0]}
        [ $rc != 0 ] && grep -q "Test Run Aborted" /tmp/calculation-tests.log || break
    done
    exit $rc
fi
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
xvfb-run -a bash test.sh --tests
rc=$?
line=$(grep -E "Passed!|Failed!" /tmp/calculation-tests.log | tail -1)
passed=$(echo "$line" | sed -n 's/.*Passed: *\([0-9]*\).*/\1/p')
failed=$(echo "$line" | sed -n 's/.*Failed: *\([0-9]*\),.*/\1/p')
echo "${passed:-0} passed, ${failed:-0} failed"
exit $rc
