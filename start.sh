#!/usr/bin/env bash
# Starts the program under xvfb-run (display :99, 1600x1000), with the firmware server
# stand-in on 127.0.0.1:8790 serving stubs/FirmwareServer/sample (or the folder given as $1).
# The device stand-in is in-process: write ESC, BOX or NONE into hid-standin.txt beside the exe.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build DraroFen.sln -nologo -v q
bin=src/bin/Debug/net48
port=8790
sed -i "s#key=\"FirmwareServer\" value=\"[^\"]*\"#key=\"FirmwareServer\" value=\"http://127.0.0.1:$port\"#" "$bin/DraroFen.exe.config"
mono stubs/FirmwareServer/bin/Debug/net48/FirmwareServer.exe "${1:-stubs/FirmwareServer/sample}" "$port" &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
xvfb-run -n 99 -s "-ac -screen 0 1600x1000x24" mono "$bin/DraroFen.exe"
