#!/bin/bash
# Builds the native libraries (C) and the solution.
set -e
cd "$(dirname "$0")"
mkdir -p build/native
gcc -shared -fPIC -O2 -o build/native/libwin32.so stubs/win32/*.c
gcc -shared -fPIC -O2 -o build/native/libFileHelper.so MikroCAD/src/FileHelper/*.c -lm
dotnet build MikroCAD.sln -nologo -v q -clp:ErrorsOnly
