#!/usr/bin/env bash
# Builds and starts the program (under Xvfb where there is no display), with the radio stand-in
# on a pseudo-terminal linked as /dev/ttyUSB9; the radio stops when the program ends.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src -c Release -v q -nologo
dotnet build stubs/radio -c Release -v q -nologo
out=$PWD/src/bin/Release/net48
socat PTY,link=/dev/ttyUSB9,raw,echo=0 "EXEC:mono $PWD/stubs/radio/bin/Release/net48/Radio.exe $out/radio.bin" &
radio=$!
trap 'kill $radio 2>/dev/null' EXIT
cd "$out"
display=""
if [ -z "${DISPLAY:-}" ]; then
    display="xvfb-run -a"
fi
$display env LD_PRELOAD="$out/libmodemlines.so" mono FENMEFEN.exe
