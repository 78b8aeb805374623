#!/usr/bin/env bash
# Builds BraraRio.sln and runs all its tests under Mono, with the stand-ins the tests need
# (stubs/sqlserver, stubs/webfleet) started on free ports on 127.0.0.1 and stopped after.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
tmp=$(mktemp -d)
pids=()
cleanup() { for p in "${pids[@]}"; do kill "$p" 2>/dev/null; done; rm -rf "$tmp"; }
trap cleanup EXIT
# start NAME COMMAND...: runs COMMAND in the background and sets PORT to the port it prints.
start() {
  local log="$tmp/$1.log"; shift
  "$@" > "$log" 2>&1 &
  pids+=($!)
  for _ in $(seq 200); do grep -q "listening on" "$log" && break; sleep 0.1; done
  PORT=$(sed -n 's/.*listening on \([0-9]*\).*/\1/p' "$log" | head -1)
  [ -n "$PORT" ] || { echo "stand-in did not start: $*"; cat "$log"; exit 1; }
}
if [ -f stubs/sqlserver/server.py ]; then
  start sqlserver python3 stubs/sqlserver/server.py --port 0 --schema db/schema.sql
  export BRARARIO_SQL="Data Source=127.0.0.1,$PORT;Initial Catalog=BraraRio;User ID=sa;Password=sa;Encrypt=false"
fi
if [ -f stubs/webfleet/server.py ]; then
  start webfleet python3 stubs/webfleet/server.py --port 0 --data tests/BraraRio.TomTomService.Tests/webfleet-data.json
  export BRARARIO_WEBFLEET="http://127.0.0.1:$PORT/tripAndTimeReporting"
fi
if command -v cupsd >/dev/null; then
  start cups bash tests/BraraRio.ApplicationBasics.Tests/drucker.sh
  export CUPS_SERVER=127.0.0.1:$PORT
fi
timeout 2400 xvfb-run -a dotnet test BraraRio.sln -m:1 2>&1 | tee "$tmp/test.log"
rc=${PIPESTATUS[0]}
# One plain closing line over all test projects.
awk '/^(Passed|Failed)!/ { for (i = 1; i <= NF; i++) { if ($i == "Passed:") p += $(i+1); if ($i == "Failed:") f += $(i+1) } }
     END { printf "%d passed, %d failed\n", p, f }' FS='[ ,]+' "$tmp/test.log"
exit "$rc"
