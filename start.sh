#!/bin/bash
# Builds and starts the program.
set -e
cd "$(dirname "$0")"
if [ ! -f 001_MikroCAD/MikroCAD.csproj ] || ! grep -q MikroCAD.csproj MikroCAD.sln; then
  echo "The program does not compile yet." >&2
  exit 1
fi
./build.sh
stubs/Mountains/register.sh
export MONO_IOMAP=all
exec mono 001_MikroCAD/bin/Debug/net48/MikroCAD.exe "$@"
