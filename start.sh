#!/usr/bin/env bash
# Builds the scripts, lays out a scratch game folder (game/) with scripts/ holding the built DLLs
# and a fresh copy of the shipped data, then starts the stand-in host there on standard input:
#   ./start.sh < session.txt
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q >&2
rm -rf game
mkdir -p game/scripts
cp src/bin/Debug/net48/SmugglersRunBusiness.dll src/bin/Debug/net48/NativeUI.dll game/scripts/
cp -r "scripts/Smuggler's Run Business" game/scripts/
cd game
exec mono ../stubs/ScriptHookVDotNet/bin/Debug/net48/ScriptHookVDotNet.exe
