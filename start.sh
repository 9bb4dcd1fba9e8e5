#!/bin/bash
# Builds and starts the program.
set -e
cd "$(dirname "$0")"
./build.sh
stubs/Mountains/register.sh
export MONO_IOMAP=all
exec mono MikroCAD/bin/Debug/net48/MikroCAD.exe "$@"
