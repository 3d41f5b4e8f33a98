#!/usr/bin/env bash
# Builds the updater and starts it in a window on the current DISPLAY.
set -e
cd "$(dirname "$0")"
dotnet build FR_MC_OS_Updater.slnx
# The settings folder under ApplicationData, as an installer would leave it
mkdir -p "${XDG_CONFIG_HOME:-$HOME/.config}/FlashRunner"
MONO_IOMAP=all mono src/bin/Debug/net48/FR_MC_OS_Updater.exe
