#!/usr/bin/env bash
# Builds, then runs the tests under Xvfb. As root they run in a private network namespace (unshare -n), where the VPN
# stand-ins may bring up their tunnel interfaces without touching this machine's network.
set -e
cd "$(dirname "$0")"
dotnet build QuavoVia.slnx
export MONO_IOMAP=all PATH="$PWD/tests/QuavoVia.Tests/bin/Debug/net48/stubs-bin:$PATH"
if [ "$(id -u)" = 0 ]; then
    exec unshare -n sh -c 'ip link set lo up && exec xvfb-run -a dotnet test --no-build tests/QuavoVia.Tests "$@"' sh "$@"
fi
exec xvfb-run -a dotnet test --no-build tests/QuavoVia.Tests "$@"
