#!/usr/bin/env bash
# Starts the program: the SQL Server stand-in first (port 14330 as in App.config, data kept in
# Start/bin/BraraRio.sqlite so that a second start finds the saved layouts) and the WEBFLEET stand-in
# (port 8092 as in App.config, working times from Start/webfleet-data.json), then the main window
# (under Mono; xvfb-run -a when there is no display). The stand-ins are stopped when the program ends.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Start/BraraRio.Start.csproj -v q -nologo
log=$(mktemp)
python3 stubs/sqlserver/server.py --port 14330 --schema db/schema.sql --db Start/bin/BraraRio.sqlite > "$log" 2>&1 &
sql=$!
wlog=$(mktemp)
python3 stubs/webfleet/server.py --port 8092 --data Start/webfleet-data.json > "$wlog" 2>&1 &
web=$!
trap 'kill $sql $web 2>/dev/null; rm -f "$log" "$wlog"' EXIT
for _ in $(seq 100); do grep -q "listening on" "$log" && grep -q "listening on" "$wlog" && break; sleep 0.1; done
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono Start/bin/Debug/BraraRio.Start.exe; else xvfb-run -a mono Start/bin/Debug/BraraRio.Start.exe; fi
