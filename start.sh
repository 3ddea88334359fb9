#!/usr/bin/env bash
# Builds and starts the agent under Mono, with the stand-ins S1+S2 (agent_server.py) and S3 (pos_terminal.py)
# on 127.0.0.1, on Xvfb when there is no display. The server URL is the first line of SmsWin/config.txt.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build SmsWin/SmsWin.csproj >/dev/null
python3 stubs/agent_server.py & S1=$!
python3 stubs/pos_terminal.py & S3=$!
trap 'kill $S1 $S3 2>/dev/null || true' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 & X=$!
  trap 'kill $S1 $S3 $X 2>/dev/null || true' EXIT
  export DISPLAY=:99
fi
cd SmsWin/bin/Debug/net48
mono SmsWin.exe
