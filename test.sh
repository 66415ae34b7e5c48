#!/bin/bash
# Builds every project and runs the tests under Mono; prints "N passed, N failed".
set -e
cd "$(dirname "$0")"
dotnet build valreza.Installer.slnx -nologo -v q
stubs/start-standins.sh
# the forms' default font, with the metrics their layouts were made for
export FONTCONFIG_FILE="$(pwd)/stubs/Fonts/fonts.conf"
# the wizard's tests open windows: without a display they get one from Xvfb
if [ -z "$DISPLAY" ]; then
    # a display left behind by an ended Xvfb is cleared first, or the socket test below passes early
    pgrep -f "Xvfb :97" > /dev/null || rm -f /tmp/.X97-lock /tmp/.X11-unix/X97
    Xvfb :97 -screen 0 1280x1024x24 > /dev/null 2>&1 < /dev/null &
    export DISPLAY=:97
    for _ in $(seq 1 50); do [ -S /tmp/.X11-unix/X97 ] && break; sleep 0.1; done
fi
set +e
# the runner sits beside the tests, so the wizard's program folder (Download/) is the tests' folder
cp -n ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* tests/bin/Debug/net48/
mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/valreza.Installer.Tests.dll -noshadow | tee /tmp/valreza-tests.log
rc=${PIPESTATUS[0]}
summary=$(grep -E "Total: [0-9]+" /tmp/valreza-tests.log | tail -1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $rc
