#!/bin/bash
# Builds everything, starts the FTP server and the site on a test port and runs the tests under Mono.
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
PORT="${TEST_PORT:-8097}"
# The Windows Forms calls of the tests run on the display start.sh gives the site (Xvfb).
export DISPLAY="${DISPLAY:-:$((PORT % 100 + 10))}"
mkdir -p "$ROOT/.run"
dotnet build "$ROOT/SymeZa.slnx" -c Release -v q -nologo
"$ROOT/ftp.sh" >"$ROOT/.run/ftp.log" 2>&1 &
FTP=$!
"$ROOT/start.sh" "$PORT" >"$ROOT/.run/site-$PORT.log" 2>&1 &
SITE=$!
trap 'kill $SITE $FTP 2>/dev/null; wait $SITE 2>/dev/null || true' EXIT
export MONO_IOMAP=all SYMEZA_URL="http://127.0.0.1:$PORT"
for i in $(seq 1 60); do
    curl -s -o /dev/null "$SYMEZA_URL/web.config" && break
    sleep 1
done
mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    "$ROOT/tests/SymeZa.Tests/bin/Release/SymeZa.Tests.dll" -parallel none "$@"
