#!/usr/bin/env bash
# Builds every part of VALVIDEX, then runs all the tests under Mono and Xvfb.
# Ends with the line "N passed, N failed".
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build VALVIDEX.sln -c Debug -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
rm -f tests/bin/resultats.xml
set +e
xvfb-run -a mono "$runner" tests/bin/VALVIDEX.Tests.dll -noshadow -parallel none -xml tests/bin/resultats.xml
set -e
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse("tests/bin/resultats.xml").getroot().find("assembly")
    passed, failed, errors = int(a.get("passed")), int(a.get("failed")), int(a.get("errors", "0"))
except Exception as e:
    print("no test results:", e); print("0 passed, 1 failed"); sys.exit(1)
print(f"{passed} passed, {failed + errors} failed")
sys.exit(1 if failed + errors or not passed else 0)
PY
