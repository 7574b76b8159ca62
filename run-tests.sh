#!/usr/bin/env bash
# Builds every project and runs the test assembly under Mono; exits non-zero on any failure.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete
fi
dotnet build DroneAssistant.sln -c Release
packages="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
runner="$packages/xunit.runner.console/2.9.3/tools/net462/xunit.console.exe"
mono "$runner" tests/bin/Release/net48/Tests.dll -noshadow -xml tests/bin/TestResults.xml
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('tests/bin/TestResults.xml').getroot().find('assembly')
print('%s passed, %s failed, %s skipped' % (a.get('passed'), a.get('failed'), a.get('skipped')))
PY
