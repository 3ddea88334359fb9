#!/usr/bin/env bash
# Builds everything (the library, the agent, the stand-ins) and runs all the tests, on Xvfb when there is no display.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build SmsWin.sln
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test SmsWin.sln --no-build
fi
dotnet test SmsWin.sln --no-build
