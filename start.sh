#!/usr/bin/env bash
# The start command: starts the server stand-in (stubs/WebStandIn) on 127.0.0.1:18480 (or
# $WEBSTANDIN_PORT), points the app's web hosts at it, and runs the app in the host stand-in
# (stubs/FormsHost), which reads the user's commands, one a line, on standard input and prints the
# screen after each. The phone's clock is at UTC+1 (TZ), the zone of the server's kick-off times.
#   bash start.sh [--fresh] [--notification SPORT GAMEID]
# The app's data folder is .run/data (or $TALVALOR_DATA); a new folder makes a first run, --fresh
# empties it first. The builds', the app's console and the stand-in's logs go to .run/.
set -euo pipefail
cd "$(dirname "$0")"
if [ "${1:-}" = "--fresh" ]; then
    shift
    rm -rf "${TALVALOR_DATA:-$PWD/.run/data}"
fi
export TALVALOR_DATA="${TALVALOR_DATA:-$PWD/.run/data}"
port="${WEBSTANDIN_PORT:-18480}"
mkdir -p "$TALVALOR_DATA" .run
for project in stubs/WebStandIn/WebStandIn.csproj stubs/FormsHost/FormsHost.csproj; do
    dotnet build "$project" -nologo >.run/build.log 2>&1 || { cat .run/build.log >&2; exit 1; }
done

dotnet stubs/WebStandIn/bin/Debug/net10.0/WebStandIn.dll --port "$port" >.run/webstandin.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true; wait $server 2>/dev/null || true' EXIT
for _ in $(seq 100); do
    (echo >/dev/tcp/127.0.0.1/"$port") 2>/dev/null && break
    sleep 0.1
done
kill -0 $server 2>/dev/null || echo "start.sh: the server stand-in did not start (see .run/webstandin.log)" >&2

export HTTP_PROXY=http://127.0.0.1:$port HTTPS_PROXY=http://127.0.0.1:$port NO_PROXY=
export SSL_CERT_FILE="$PWD/stubs/WebStandIn/ca.crt"
export TZ=Etc/GMT-1
dotnet stubs/FormsHost/bin/Debug/net10.0/FormsHost.dll "$@" 2>>.run/app.log
