#!/usr/bin/env bash
# Builds, starts the IoT platform stand-in, then the program from its output folder (it reads
# ReadAndWriteConfig.xml there) with http_proxy pointing at the stand-in.
set -euo pipefail
cd "$(dirname "$0")"
bash build.sh
pid=$(bash stubs/start-platform.sh)
trap 'kill $pid' EXIT
cd src/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  http_proxy=http://127.0.0.1:18080 mono AliyunIOTClientdemo.exe
else
  http_proxy=http://127.0.0.1:18080 xvfb-run -a mono AliyunIOTClientdemo.exe
fi
