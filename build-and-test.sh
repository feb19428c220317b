#!/usr/bin/env bash
# Builds every part of VALVIDEX, then runs all the tests under Mono and Xvfb.
# Ends with the line "N passed, N failed".
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build VALVIDEX.sln -c Debug -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
rm -f tests/bin/resultats*.xml
# A temporary folder of the run's own: the document cache kept there is keyed by the ids of the server stand-in,
# which start again at each run.
export TMPDIR=$(mktemp -d)
set +e
# One worker thread runs every test, as the program's one UI thread: under Mono, WindowsFormsSynchronizationContext
# posts to a control of the first thread that made one, so a test on another thread would wait for it forever.
# The tests of the portals and of the acquisition service run in a process of their own: in the full run, where other
# tests start processes and windows, Mono's web client now and then left a SOAP call without its answer, and the
# service's first call to the server stand-in without its, until the timeout. Timeouts stop a hung window.
options="-noshadow -parallel collections -parallelalgorithm aggressive -maxthreads 1"
apart="VALVIDEX.Tests.Portails.ASPOneTests VALVIDEX.Tests.Portails.PortailsTests VALVIDEX.Tests.Interop.PortailsInteropTests
       VALVIDEX.Tests.Acquisition.ServeurAcquisitionTests"
timeout 1800 xvfb-run -a mono "$runner" tests/bin/VALVIDEX.Tests.dll $options $(printf -- "-noclass %s " $apart) -xml tests/bin/resultats.xml
timeout 600 xvfb-run -a mono "$runner" tests/bin/VALVIDEX.Tests.dll $options $(printf -- "-class %s " $apart) -xml tests/bin/resultats-apart.xml
set -e
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    runs = [ET.parse("tests/bin/" + f).getroot().find("assembly") for f in ("resultats.xml", "resultats-apart.xml")]
    passed, failed, errors = (sum(int(a.get(k, "0")) for a in runs) for k in ("passed", "failed", "errors"))
except Exception as e:
    print("no test results:", e); print("0 passed, 1 failed"); sys.exit(1)
print(f"{passed} passed, {failed + errors} failed")
sys.exit(1 if failed + errors or not passed else 0)
PY
