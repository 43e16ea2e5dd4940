#!/usr/bin/env bash
# Builds, starts the CDN stand-in on 127.0.0.1:8642 (the address that StreamingAssets/sdkConfig.txt names),
# runs the host example and stops the server.
set -e
cd "$(dirname "$0")"
dotnet build stubs/GameWork -v q --nologo
dotnet build host -v q --nologo
python3 -m http.server 8642 --bind 127.0.0.1 --directory stubs/cdn >/dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT
sleep 1
dotnet host/bin/Debug/net10.0/Host.dll
