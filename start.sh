#!/usr/bin/env bash
# Builds the scripts, copies the built DLLs into the game folder's scripts/ (game/) and the shipped data
# only where game/ lacks it, so a saved game goes on; then starts the stand-in host there on standard input:
#   ./start.sh < session.txt
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q >&2
mkdir -p game/scripts
cp src/bin/Debug/net48/SmugglersRunBusiness.dll src/bin/Debug/net48/NativeUI.dll game/scripts/
cp -rn "scripts/Smuggler's Run Business" game/scripts/
cd game
exec mono ../stubs/ScriptHookVDotNet/bin/Debug/net48/ScriptHookVDotNet.exe
