#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono, in a virtual display.
set -e
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$PWD/stubs/lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" PATH="$PWD/stubs/bin:$PATH"
sh stubs/build.sh
dotnet build ZalviRel.slnx -c Release -nologo -v q
out=tests/ZalviRel.Tests/bin/Release/net48
rm -f "$out/results.xml"
set +e
# a hung run fails here within minutes instead of at CI's limit (it takes under one)
timeout -k 10 300 xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
  "$out/ZalviRel.Tests.dll" -parallel none -noshadow -xml "$out/results.xml"
rc=$?
set -e
[ -f "$out/results.xml" ] || { echo "xunit did not finish (exit $rc)"; exit 1; }
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
print(f"{a.get('passed')} passed, {a.get('failed')} failed, {a.get('skipped')} skipped")
PY
exit $rc
