#!/bin/bash
# Starts the installer on this machine: builds it if needed, starts the stand-ins (SQL Server,
# FTP, download API), gives it a display from Xvfb when there is none, and runs it from its
# output folder, where it reads CaptureThisConfig.json and writes Download/ and log/.
cd "$(dirname "$0")"
out=valreza.Installer.WinForm/bin/Debug/net48
[ -f "$out/valreza.Installer.WinForm.exe" ] || dotnet build valreza.Installer.slnx -nologo -v q || exit 1
stubs/start-standins.sh || exit 1
# the forms' default font, with the metrics their layouts were made for
export FONTCONFIG_FILE="$(pwd)/stubs/Fonts/fonts.conf"
if [ -z "$DISPLAY" ]; then
    # a display left behind by an ended Xvfb is cleared first, or the socket test below passes early
    pgrep -f "Xvfb :99" > /dev/null || rm -f /tmp/.X99-lock /tmp/.X11-unix/X99
    Xvfb :99 -screen 0 1280x1024x24 > /dev/null 2>&1 < /dev/null &
    export DISPLAY=:99
    for _ in $(seq 1 50); do [ -S /tmp/.X11-unix/X99 ] && break; sleep 0.1; done
fi
cd "$out" && exec mono valreza.Installer.WinForm.exe "$@"
