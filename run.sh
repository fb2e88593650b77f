#!/usr/bin/env bash
# Builds and starts NorreTro under Mono (under xvfb-run where there is no display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build 004_NorreTro/NorreTro.csproj -c Debug -nologo -v q
export MONO_IOMAP=all
export PATH="$PWD/stubs/bin:$PATH"
cd 004_NorreTro/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then exec mono NorreTro.exe "$@"; else exec xvfb-run -a mono NorreTro.exe "$@"; fi
