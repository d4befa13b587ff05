#!/usr/bin/env bash
# Installs Mono and Xvfb when they are missing, then builds the program, the stand-ins and the tests.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb
fi
dotnet build
