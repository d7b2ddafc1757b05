#!/usr/bin/env bash
# Builds the whole suite and runs every test assembly under Mono; the last line reads "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build Palplus.slnx -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
export MONO_IOMAP=all
run_tests() { timeout 1200 xvfb-run -a mono "$runner" "$1" -noshadow -noappdomain 2>&1; }
passed=0; failed=0
for dll in bin/tests/*.Tests.dll; do
  # A test assembly that hangs counts as failed (no summary line) instead of holding CI.
  out=$(run_tests "$dll"); echo "$out"
  # Mono itself sometimes dies in native code (SIGSEGV or SIGABRT in its XmlSerializer's emitted assembly): that run
  # is made again, twice at most.
  for retry in 1 2; do
    echo "$out" | grep -qE 'Native Crash Reporting|Got a SIG|Basic Fault Address Reporting' || break
    echo "mono crashed in native code; running $dll again"
    out=$(run_tests "$dll"); echo "$out"
  done
  line=$(echo "$out" | grep -E '^\s*\S+\s+Total: [0-9]+' | tail -1)
  total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); fail=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  errs=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  [ -z "$line" ] && { failed=$((failed+1)); continue; }
  passed=$((passed+total-fail)); failed=$((failed+fail+errs))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
