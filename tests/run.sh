#!/bin/bash
# Builds the program, its stand-ins and the tests, then runs the tests under Xvfb.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/HandNotes.Tests.csproj -c Release -v quiet -nologo
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export MONO_IOMAP=all ALSA_CONFIG_PATH="$PWD/stubs/alsa-null.conf"
timeout 1800 xvfb-run -a -s "-screen 0 480x640x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Release/net48/HandNotes.Tests.dll -noshadow
