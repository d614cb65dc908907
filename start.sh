#!/usr/bin/env bash
# Builds the program and starts it with the stand-ins from stubs/: a simulated controller on
# /dev/ttyUSBsim0 (label, licence and lock flag from the arguments, or the defaults below), the
# pseudo-terminal preload for Mono's SerialPort, and Xvfb when there is no display.
#   usage: ./start.sh [LABEL [LICENSE [LOCKED]]]
set -e
cd "$(dirname "$0")"
make -s -C stubs
dotnet build -v q -nologo src
stubs/bin/controller /dev/ttyUSBsim0 "${1:-Bench rig}" "${2:-123456789012345678}" "${3:-0}" &
trap 'kill $!' EXIT
sleep 0.2
export LD_PRELOAD=$PWD/stubs/bin/libttyfix.so
if [ -n "$DISPLAY" ]; then
    mono src/bin/Debug/net48/RelayController.exe
else
    xvfb-run -a mono src/bin/Debug/net48/RelayController.exe
fi
