#!/bin/bash
# Builds everything and runs every test under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
./build.sh
stubs/Mountains/register.sh
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
RESULTS=build/test-results.xml
set +e
xvfb-run -a mono "$RUNNER" tests/MikroCAD.Tests/bin/Debug/net48/MikroCAD.Tests.dll -noappdomain -parallel none -xml "$RESULTS"
RC=$?
set -e
if [ -f "$RESULTS" ]; then
  total=$(grep -o 'total="[0-9]*"' "$RESULTS" | head -1 | grep -o '[0-9]*')
  failed=$(grep -o 'failed="[0-9]*"' "$RESULTS" | head -1 | grep -o '[0-9]*')
  skipped=$(grep -o 'skipped="[0-9]*"' "$RESULTS" | head -1 | grep -o '[0-9]*')
  echo "tests: $((total - failed - skipped)) passed, $failed failed, $skipped skipped"
fi
exit $RC
