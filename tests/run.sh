#!/usr/bin/env bash
# Builds the solution and runs the tests one test class per test host: the program keeps its state in
# statics (cls_statics) and runs a UI thread per window, so each class starts in a fresh process.
# Mono's WinForms can take a test host down or upset a window while several UI threads run; a class whose
# host reported fewer tests than the class holds, or a failed test, is run again (six tries at most).
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build pelronor.slnx -nologo -v q || exit 1
bestanden=0; fehlgeschlagen=0; rc=0
for datei in tests/pelronor.Tests/*Tests.cs; do
  k=$(basename "$datei" .cs)
  erwartet=$(grep -c "\[Fact" "$datei")
  log=$(mktemp)
  for versuch in 1 2 3 4 5 6; do
    timeout 300 xvfb-run -a dotnet test tests/pelronor.Tests --no-build --filter "FullyQualifiedName~pelronor.Tests.$k" > "$log" 2>&1
    r=$?
    zeile=$(grep -E "^(Passed|Failed)!" "$log" | tail -1)
    gesamt=$(echo "$zeile" | sed -nE 's/.*Total: *([0-9]+).*/\1/p')
    [ "${gesamt:-0}" -ge "$erwartet" ] && [ $r -eq 0 ] && break
    echo "$k: the test host ended after ${gesamt:-0} of $erwartet tests or a test failed (exit $r, try $versuch of 6)"
    grep -E "\[FAIL\]|Error Message" -A1 "$log" | head -8
  done
  echo "$k: ${zeile:-no result (exit $r)}"
  p=$(echo "$zeile" | sed -nE 's/.*Passed: *([0-9]+).*/\1/p'); f=$(echo "$zeile" | sed -nE 's/.*Failed: *([0-9]+).*/\1/p')
  bestanden=$((bestanden + ${p:-0})); fehlgeschlagen=$((fehlgeschlagen + ${f:-0}))
  if [ $r -ne 0 ] || [ "${gesamt:-0}" -lt "$erwartet" ]; then
    rc=1; [ "${f:-0}" -eq 0 ] && fehlgeschlagen=$((fehlgeschlagen + 1))
    grep -E "\[FAIL\]|Error Message|^\s+(Assert|Expected|Actual)|[Aa]bort|crash" "$log" | head -40
  fi
  rm -f "$log"
done
echo "$bestanden passed, $fehlgeschlagen failed"
exit $rc
