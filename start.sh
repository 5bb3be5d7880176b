#!/usr/bin/env bash
# Starts a program, building first if needed: ./start.sh EvneRia [file.cfl] or ./start.sh Activation
cd "$(dirname "$0")" || exit 2
case "$1" in
  EvneRia) exe=EvneRia/bin/Debug/net48/EvneRia.exe ;;
  Activation) exe=Activation/bin/Debug/net48/Activation.exe ;;
  *) echo "usage: $0 EvneRia [file.cfl] | Activation" >&2; exit 2 ;;
esac
shift
[ -f "$exe" ] || dotnet build Labels.sln -nologo -v q || exit 1
bash stubs/printer.sh || exit 1
export MONO_IOMAP=all
args=()
for a in "$@"; do args+=("$(realpath "$a")"); done
x=(); [ -n "${DISPLAY:-}" ] || x=(xvfb-run -a)
cd "$(dirname "$exe")" && exec "${x[@]}" mono "$(basename "$exe")" "${args[@]}"
