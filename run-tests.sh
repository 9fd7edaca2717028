#!/usr/bin/env bash
# Builds the suite and its stand-ins, runs the tests under Mono and Xvfb, prints "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build Suite.sln -nologo -v q || exit 1
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
mkdir -p tests/results && rm -f tests/results/results.xml
MONO_IOMAP=all xvfb-run -a mono "$runner" bin/Tests.dll -noshadow -parallel none -xml tests/results/results.xml
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse("tests/results/results.xml").getroot().find("assembly")
p, f = int(a.get("passed")), int(a.get("failed")) + int(a.get("errors", "0"))
print(f"{p} passed, {f} failed")
sys.exit(1 if f or p == 0 else 0)
PY
