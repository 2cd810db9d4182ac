#!/usr/bin/env bash
# Builds, then runs the tests under Xvfb. As root they run in a private network and process namespace (unshare -n -p),
# where the VPN stand-ins may bring up their tunnel interfaces without touching this machine's network, and the taskkill
# and process-name checks of the VPN code see only this run's tunnel clients.
# Each test class runs in its own test host. The program updates its controls from worker threads, and under Mono
# that now and then corrupts libgdiplus's heap: the host crashes, or hangs in Mono's crash report. The tests that such
# a host did not finish run again in a new one (seven times at most); a failed test does not. Arguments (e.g.
# --filter X) run those tests once in one host instead.
set -e
cd "$(dirname "$0")"
if [ -z "$QUAVOVIA_NETNS" ]; then
    dotnet build QuavoVia.slnx
    [ "$(id -u)" = 0 ] && exec env QUAVOVIA_NETNS=1 unshare -n -p -f --mount-proc "$0" "$@"
else
    ip link set lo up
fi
# (no gdb: a crashed host then ends at once)
export MONO_DEBUG=no-gdb-backtrace MONO_IOMAP=all PATH="$PWD/tests/QuavoVia.Tests/bin/Debug/net48/stubs-bin:$PATH" FONTCONFIG_FILE="$PWD/stubs/fonts/fonts.conf"
if [ $# -gt 0 ]; then
    xvfb-run -a dotnet test --no-build tests/QuavoVia.Tests "$@" # (not exec: as pid 1 xvfb-run waits forever)
    exit
fi

set +e
log=$(mktemp) results=$(mktemp) status=0
for class in $(sed -n 's/^ *public class \([A-Za-z]*Tests\)\b.*/\1/p' tests/QuavoVia.Tests/*.cs); do
    filter="FullyQualifiedName~QuavoVia.Tests.$class."
    for try in 1 2 3 4 5 6 7 8; do
        timeout -k 10 300 xvfb-run -a dotnet test --no-build tests/QuavoVia.Tests --logger "console;verbosity=normal" --filter "$filter" > "$log" 2>&1
        rc=$?
        cat "$log"
        finished=$(grep -oE '^  (Passed|Failed) QuavoVia\.Tests\.[A-Za-z0-9_.]+' "$log")
        echo "$finished" >> "$results"
        crashed=0
        [ $rc -lt 124 ] && ! grep -q "Test Run Aborted" "$log" || crashed=1
        [ $crashed = 0 ] && break
        echo "The test host of $class crashed or hung (try $try): the tests it did not finish run again."
        for t in $(echo "$finished" | awk '{print $2}'); do
            filter="$filter&FullyQualifiedName!=$t"
        done
    done
    [ $crashed = 0 ] || status=1
done
passed=$(grep -c '^  Passed ' "$results") failed=$(grep -c '^  Failed ' "$results")
[ "$failed" = 0 ] || status=1
rm -f "$log" "$results"
echo "All test classes: Failed: $failed, Passed: $passed"
exit $status
