#!/usr/bin/env bash
# The test command: builds every project of the solution and runs the tests.
# The app's web hosts are reached through the server stand-in (stubs/WebStandIn), which the tests start
# in-process on a loopback port (18480, or $WEBSTANDIN_PORT); SSL_CERT_FILE names its CA so that https
# to it is trusted. The build (and its package restore) runs before those variables are set. TZ makes
# the phone's clock UTC+1, the zone of the server's kick-off times.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TalvaLor.sln
port="${WEBSTANDIN_PORT:-18480}"
export HTTP_PROXY=http://127.0.0.1:$port HTTPS_PROXY=http://127.0.0.1:$port NO_PROXY=
export SSL_CERT_FILE="$PWD/stubs/WebStandIn/ca.crt"
export TZ=Etc/GMT-1
dotnet test TalvaLor.sln --no-build "$@"
