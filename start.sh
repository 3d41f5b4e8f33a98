#!/usr/bin/env bash
# Builds the updater and its stand-ins (stubs/), starts the programmer stand-in on 127.0.0.1:2101
# with the MAC it reports (MAC=..., default AA-BB-CC-DD-EE-FF), then the updater in a window on the
# current DISPLAY. The stand-in stops when the updater exits.
set -e
cd "$(dirname "$0")"
dotnet build FR_MC_OS_Updater.slnx
gcc -shared -fPIC -o stubs/kernel32/libkernel32.so stubs/kernel32/GetShortPathName.c
# The settings folder under ApplicationData, as an installer would leave it
mkdir -p "${XDG_CONFIG_HOME:-$HOME/.config}/FlashRunner"
mono stubs/programmer/bin/Debug/net48/programmer.exe "${MAC:-AA-BB-CC-DD-EE-FF}" &
trap "kill $!" EXIT
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/kernel32/libkernel32.so" mono src/bin/Debug/net48/FR_MC_OS_Updater.exe
