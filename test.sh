#!/usr/bin/env bash
# Builds everything and runs all tests (under Mono, in a virtual X display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build DraroFen.sln -nologo -v q
out=tests/DraroFen.Tests/bin/Debug/net48
log=$(mktemp)
status=0
xvfb-run -a -s "-screen 0 1600x1000x24" mono "$out/xunit.console.exe" "$out/DraroFen.Tests.dll" -noshadow -parallel none 2>&1 | tee "$log" || status=$?
# the summary as one plain line: "N passed, N failed"
sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' "$log" | while read -r total errors failed skipped; do
  echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
done
rm -f "$log"
exit $status
