#!/usr/bin/env bash
# Builds everything and runs the xunit tests under Mono, with Xvfb and the local servers the tests
# talk to (FTP on 127.0.0.1:21, SMTP sink on 127.0.0.1:25, update server on 127.0.0.1:80).
# Ends with the line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build tests/Tests.csproj -c Release -nologo -v q || exit 1

work=$(mktemp -d /tmp/pocketseller-tests.XXXX)
pids=()
cleanup() { for p in "${pids[@]}"; do kill "$p" 2>/dev/null; wait "$p" 2>/dev/null; done; rm -rf "$work"; }
trap cleanup EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :97 -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 & pids+=($!)
  export DISPLAY=:97
fi
export FTP_ROOT="$work/ftp" SMTP_LOG="$work/smtp.log" UPDATE_DIR="$work/update"
mkdir -p "$FTP_ROOT" "$UPDATE_DIR"
/usr/bin/python3 stubs/ftpserver/ftpserver.py "$FTP_ROOT" 21 user pass >"$work/ftp.log" 2>&1 & pids+=($!)
/usr/bin/python3 -u -m aiosmtpd -n -l 127.0.0.1:25 >"$SMTP_LOG" 2>&1 & pids+=($!)
/usr/bin/python3 stubs/updateserver/updateserver.py "$UPDATE_DIR" 80 >"$work/update.log" 2>&1 & pids+=($!)
for i in $(seq 50); do xdpyinfo >/dev/null 2>&1 && break; sleep 0.1; done
sleep 1

runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xml="$work/xunit.xml"
mkdir -p "$work/home"
HOME="$work/home" timeout -k 10 1200 mono "$runner" tests/bin/Release/net48/PocketSeller.Tests.dll -xml "$xml" -noshadow -parallel none "$@"
rc=$?
if [ -s "$xml" ]; then
  sum() { grep -o "<assembly [^>]*" "$xml" | grep -o " $1=\"[0-9]*\"" | grep -o '[0-9]*' | awk '{s+=$1} END {print s+0}'; }
  echo "$(sum passed) passed, $(( $(sum failed) + $(sum errors) )) failed"
else
  echo "0 passed, 1 failed"; rc=1
fi
exit $rc
