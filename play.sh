#!/usr/bin/env bash
# Starts the game the way a player does: builds it and the art server's stand-in, starts the
# stand-in in the background, then the game, pointed at the stand-in by http_proxy.
set -e
cd "$(dirname "$0")"
dotnet build src/Game.csproj -nologo -v q
dotnet build stubs/ArtServer/ArtServer.csproj -nologo -v q
mono stubs/ArtServer/bin/Debug/net48/ArtServer.exe &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/8642) 2>/dev/null; do sleep 0.2; done
http_proxy=http://127.0.0.1:8642 mono src/bin/Debug/net48/Game.exe
