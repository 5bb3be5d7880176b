#!/usr/bin/env bash
# Builds everything and runs all tests; the last line is "N passed, F failed".
cd "$(dirname "$0")/.." || exit 2
dotnet build Labels.sln -nologo -v q -clp:ErrorsOnly || exit 1
bash stubs/printer.sh || exit 1
export MONO_IOMAP=all
# The tests register and remove registry keys: they go to a registry of their own.
export MONO_REGISTRY_PATH=$(mktemp -d)
runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
x=(); [ -n "${DISPLAY:-}" ] || x=(xvfb-run -a)
out=$(mktemp)
"${x[@]}" mono "$runner" tests/bin/Debug/net48/Tests.dll -parallel none "$@" | tee "$out"
status=${PIPESTATUS[0]}
read -r total errors failed _ < <(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" | tail -n 1)
rm -f "$out"
echo "$((${total:-0} - ${failed:-0} - ${errors:-0})) passed, $((${failed:-0} + ${errors:-0})) failed"
[ "$status" -eq 0 ] && [ -n "${total:-}" ]
