#!/usr/bin/env bash
# Installs what SydaLin needs (Debian packages), builds the game and its content,
# and runs the tests in a virtual display with audio going nowhere.
set -euo pipefail
cd "$(dirname "$0")"

packages="xvfb xauth libsdl2-2.0-0 libopenal-dev libfreeimage-dev ffmpeg fonts-dejavu-core"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $packages
fi

# The content builder runs mgcb-ffmpeg and mgcb-ffprobe for sounds, songs and video: Debian's serve
mkdir -p obj/tools
ln -sf "$(command -v ffmpeg)" obj/tools/mgcb-ffmpeg
ln -sf "$(command -v ffprobe)" obj/tools/mgcb-ffprobe
export PATH="$PWD/obj/tools:$PATH"

dotnet build SydaLin.csproj
status=0
ALSOFT_DRIVERS=null xvfb-run -a -s "-screen 0 1280x720x24" dotnet test tests/SydaLin.Tests 2>&1 | tee obj/test.log || status=$?
counts=$(grep -oE "Failed: +[0-9]+, Passed: +[0-9]+" obj/test.log | tail -1 | grep -oE "[0-9]+" | tr '\n' ' ')
[ -n "$counts" ] && set -- $counts && echo "$2 passed, $1 failed"
exit $status
