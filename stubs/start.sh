#!/usr/bin/env bash
# Starts the program the way a user runs it here: builds what changed, then runs ObtaTor.exe under
# Mono with the stand-ins: the device setup (stubs/setupapi, its devices from devices.txt there),
# the Bluetooth stack (its devices from stubs/InTheHand.Net.Personal/devices.txt), the steering
# controller (stubs/Controller, listening at the port of that Bluetooth device) and the serial
# link to it (socat links a pty as COM7 in the program's working directory, again after each
# disconnect, and stubs/SerialEvents raises the serial port's DataReceived event).
set -u
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
. "$ROOT/stubs/env.sh" || exit 1
for project in src/ObtaTor/ObtaTor.csproj stubs/Controller/Controller.csproj stubs/SerialEvents/SerialEvents.csproj; do
    dotnet build "$ROOT/$project" -v q -nologo || exit 1
done
export SETUPAPI_DEVICES="$ROOT/stubs/setupapi/devices.txt"
export BLUETOOTH_DEVICES="$ROOT/stubs/InTheHand.Net.Personal/devices.txt"
PORT="$(awk '{ print $2; exit }' "$BLUETOOTH_DEVICES")"
RUN="$(mktemp -d)"
cd "$RUN" || exit 1

mono "$ROOT/stubs/Controller/bin/Debug/net48/Controller.exe" "$PORT" &
CONTROLLER=$!
setsid bash -c "while true; do socat pty,link=COM7,raw,echo=0,wait-slave tcp:127.0.0.1:$PORT; sleep 0.2; done" \
    <&- >/dev/null 2>&1 &
LINK=$!
trap 'kill -- -$LINK $CONTROLLER 2>/dev/null; rm -rf "$RUN"' EXIT

mono "$ROOT/stubs/SerialEvents/bin/Debug/net48/SerialEvents.exe" "$ROOT/src/ObtaTor/bin/Debug/net48/ObtaTor.exe"
