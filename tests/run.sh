#!/usr/bin/env bash
# Builds the solution and runs the tests one test class per test host: the program keeps its state in
# statics (cls_statics) and runs a UI thread per window, so each class starts in a fresh process.
# Mono's WinForms can take a test host down or upset a window while several UI threads run; while fewer
# of a class's tests have passed than it holds, the tests not yet passed are run again (six tries at most).
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build pelronor.slnx -nologo -v q || exit 1
bestanden=0; fehlgeschlagen=0; rc=0
for datei in tests/pelronor.Tests/*Tests.cs; do
  k=$(basename "$datei" .cs)
  erwartet=$(grep -c "\[Fact" "$datei")
  log=$(mktemp); gelaufen=$(mktemp)
  for versuch in 1 2 3 4 5 6; do
    filter="FullyQualifiedName~pelronor.Tests.$k."
    while read -r t; do filter="$filter&FullyQualifiedName!=$t"; done < "$gelaufen"
    timeout 300 xvfb-run -a dotnet test tests/pelronor.Tests --no-build --filter "$filter" --logger "console;verbosity=normal" > "$log" 2>&1
    r=$?
    grep -oE "^\s+Passed pelronor\.Tests\.$k\.[A-Za-z0-9_]+" "$log" | awk '{print $2}' >> "$gelaufen"
    p=$(sort -u "$gelaufen" | wc -l)
    [ "$p" -ge "$erwartet" ] && break
    echo "$k: $p of $erwartet tests passed, the test host ended or a test failed (exit $r, try $versuch of 6); the next try runs the rest"
    grep -E "\[FAIL\]|Error Message" -A1 "$log" | head -8
  done
  echo "$k: $p of $erwartet passed"
  bestanden=$((bestanden + p))
  if [ "$p" -lt "$erwartet" ]; then
    rc=1; fehlgeschlagen=$((fehlgeschlagen + erwartet - p))
    grep -E "\[FAIL\]|Error Message|^\s+(Assert|Expected|Actual)|[Aa]bort|crash" "$log" | head -40
  fi
  rm -f "$log" "$gelaufen"
done
echo "$bestanden passed, $fehlgeschlagen failed"
exit $rc
