#!/usr/bin/env bash
# Builds, starts the IoT platform stand-in and runs the tests against it under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
bash build.sh
pid=$(bash stubs/start-platform.sh)
trap 'kill $pid' EXIT
http_proxy=http://127.0.0.1:18080 xvfb-run -a dotnet test --no-build
