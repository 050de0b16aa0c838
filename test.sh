#!/bin/bash
# Builds everything and runs the tests under Mono (xvfb-run gives the forms a display).
set -e
cd "$(dirname "$0")"
dotnet build DynoScan.slnx -c Release -nologo -v q
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
status=0
for t in tests/*/bin/Release/*.Tests.dll; do
  MONO_IOMAP=all xvfb-run -a mono "$RUNNER" "$t" -noshadow -parallel none || status=1
done
exit $status
