#!/usr/bin/env bash
# Builds and starts the program (under Xvfb where there is no display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src -c Release -v q -nologo
cd src/bin/Release/net48
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono FENMEFEN.exe
fi
exec mono FENMEFEN.exe
