#!/usr/bin/env bash
# Builds everything and runs all tests (under Mono, in a virtual X display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build DraroFen.sln -nologo -v q
out=tests/DraroFen.Tests/bin/Debug/net48
xvfb-run -a -s "-screen 0 1600x1000x24" mono "$out/xunit.console.exe" "$out/DraroFen.Tests.dll" -noshadow -parallel none
