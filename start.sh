#!/usr/bin/env bash
# Starts QuavoVia: builds it if needed, starts the API stand-in (stubs/ApiServer) on 127.0.0.1, runs the client under
# Mono on $DISPLAY (or under xvfb-run, with a system tray, when there is none) and stops the stand-in when the client exits.
# As root everything runs in a private network and process namespace (unshare -n -p), so the VPN stand-ins' tunnels stay
# out of this machine's network and other runs' processes. Arguments go to the client (e.g. -h, started from the system's start-up).
set -e
cd "$(dirname "$0")"
if [ "$(id -u)" = 0 ] && [ -z "$QUAVOVIA_NETNS" ]; then
    exec env QUAVOVIA_NETNS=1 unshare -n -p -f --mount-proc "$0" "$@"
fi
if [ -n "$QUAVOVIA_NETNS" ]; then
    # The machine's network card (the program takes the device's MAC address from it) and a default route that
    # fails at once, as a machine with its network unplugged from the outside world: only 127.0.0.1 answers.
    ip link set lo up
    ip link add eth0 address 02:00:00:00:00:01 type veth peer name eth1
    ip link set eth0 up && ip link set eth1 up && ip route add unreachable default
fi

OUT=QuavoVia/bin/Debug/net48
API=stubs/ApiServer/bin/Debug/net48/QuavoVia.ApiServer.exe
if [ ! -f "$OUT/QuavoVia.exe" ] || [ ! -f "$API" ]; then
    dotnet build QuavoVia.slnx
fi

mono "$API" > "$OUT/api-stand-in.log" 2>&1 &
API_PID=$!
trap 'kill $API_PID 2>/dev/null' EXIT
for i in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/18480) 2>/dev/null && break
    sleep 0.2
done

export MONO_IOMAP=all PATH="$PWD/$OUT/stubs-bin:$PATH" FONTCONFIG_FILE="$PWD/stubs/fonts/fonts.conf"
if [ -n "$DISPLAY" ]; then
    mono "$OUT/QuavoVia.exe" "$@"
else
    # A bare X server has no system tray: Debian's trayer gives one, at the bottom right as on Windows (the tray menu
    # opens up and left of the icon).
    xvfb-run -a sh -c 'trayer --edge bottom --align right --widthtype request >/dev/null 2>&1 & sleep 1; exec mono "$0" "$@"' "$OUT/QuavoVia.exe" "$@"
fi
