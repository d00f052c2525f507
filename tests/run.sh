#!/usr/bin/env bash
# Builds the solution and runs the tests one test class per test host: the program keeps its state in
# statics (cls_statics) and runs a UI thread per window, so each class starts in a fresh process.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build pelronor.slnx -nologo -v q || exit 1
klassen=$(grep -ho "public class [A-Za-z_]*Tests\b" tests/pelronor.Tests/*.cs | awk '{print $3}' | sort -u)
bestanden=0; fehlgeschlagen=0; rc=0
for k in $klassen; do
  log=$(mktemp)
  timeout 900 xvfb-run -a dotnet test tests/pelronor.Tests --no-build --filter "FullyQualifiedName~pelronor.Tests.$k" > "$log" 2>&1
  r=$?
  zeile=$(grep -E "^(Passed|Failed)!" "$log" | tail -1)
  echo "$k: ${zeile:-no result (exit $r)}"
  p=$(echo "$zeile" | sed -nE 's/.*Passed: *([0-9]+).*/\1/p'); f=$(echo "$zeile" | sed -nE 's/.*Failed: *([0-9]+).*/\1/p')
  bestanden=$((bestanden + ${p:-0})); fehlgeschlagen=$((fehlgeschlagen + ${f:-0}))
  if [ $r -ne 0 ] || [ -z "$zeile" ]; then rc=1; grep -E "\[FAIL\]|Error Message|^\s+(Assert|Expected|Actual)" "$log" | head -40; [ -z "$zeile" ] && fehlgeschlagen=$((fehlgeschlagen + 1)); fi
  rm -f "$log"
done
echo "$bestanden passed, $fehlgeschlagen failed"
exit $rc
