#!/usr/bin/env bash
# Runs the app on this machine: builds what changed, starts the backend's stand-in (stubs/WebServices) on a free
# loopback port, points the app at it and runs the app in the text host under Mono.
# Usage: ./start.sh [CELULAR|TC25|TABLET]   (the device kind: which device id the app reports)
set -euo pipefail
cd "$(dirname "$0")"

case "${1:-CELULAR}" in
  CELULAR|celular) device=CELULAR-0001 ;;
  TC25|tc25) device=TC25-0001 ;;
  TABLET|tablet) device=TABLET-0001 ;;
  *) echo "usage: $0 [CELULAR|TC25|TABLET]" >&2; exit 2 ;;
esac

case "$(uname -m)" in
  x86_64) rid=linux-x64 ;;
  aarch64|arm64) rid=linux-arm64 ;;
  *) rid=linux-$(uname -m) ;;
esac
host=stubs/Host/bin/Debug/net48/$rid/Host.exe
server=stubs/WebServices/bin/Debug/net10.0/WebServices.dll

# True when $1 is missing or any source file under the other arguments is newer.
stale() {
  local out=$1; shift
  [ ! -e "$out" ] || [ -n "$(find "$@" \( -name bin -o -name obj \) -prune -o -type f -newer "$out" -print -quit)" ]
}

if stale "$server" stubs/WebServices src; then
  dotnet build stubs/WebServices/WebServices.csproj -v q -nologo -clp:ErrorsOnly
fi
if stale "$host" src stubs/Android stubs/Scanners stubs/Host; then
  dotnet build ConsumoMasivo.sln -v q -nologo -clp:ErrorsOnly
fi

port_busy() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

port=
for _ in $(seq 1 50); do
  p=$((20000 + RANDOM % 30000))
  if ! port_busy "$p"; then port=$p; break; fi
done
[ -n "$port" ] || { echo "no free port found" >&2; exit 1; }

log=$(mktemp -t consumomasivo-server.XXXXXX)
dotnet "$server" --urls "http://127.0.0.1:$port" >"$log" 2>&1 &
server_pid=$!
trap 'kill "$server_pid" 2>/dev/null; wait "$server_pid" 2>/dev/null; rm -f "$log"' EXIT

for _ in $(seq 1 150); do
  port_busy "$port" && break
  kill -0 "$server_pid" 2>/dev/null || { echo "the server did not start:" >&2; cat "$log" >&2; exit 1; }
  sleep 0.2
done
port_busy "$port" || { echo "the server does not answer on port $port" >&2; cat "$log" >&2; exit 1; }

export CONSUMOMASIVO_WS_URL="http://127.0.0.1:$port/"
export CONSUMOMASIVO_DEVICE_ID=$device
mono "$host"
