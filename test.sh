#!/bin/sh
# Builds LanriLor and its tests, starts the local mail servers (mailservers.sh) and runs every
# test under Xvfb with the stand-ins of stubs/; the exit status is the tests'.
cd "$(dirname "$0")" || exit 1
dotnet build tests/LanriLor.Tests || exit 1
./mailservers.sh start || exit 1
# from the folder that holds the program, as it starts: its sounds load from there
(cd tests/LanriLor.Tests/bin/Debug/net48 && PATH="$OLDPWD/stubs:$PATH" ALSA_CONFIG_PATH="$OLDPWD/stubs/asound.conf" xvfb-run -a mono \
    "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    LanriLor.Tests.dll -noshadow -parallel none "$@")
status=$?
./mailservers.sh stop
exit $status
