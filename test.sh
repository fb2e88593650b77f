#!/usr/bin/env bash
# Builds every part and runs all tests under Mono with a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build NorreTro.sln -c Debug -nologo -v q
export MONO_IOMAP=all
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# Tests keep their settings in a temporary home, not the user's.
export HOME="$(mktemp -d)"
export PATH="$PWD/stubs/bin:$PATH"
xvfb-run -a mono "$runner" \
  tests/NorreTro.Tests/bin/Debug/net48/NorreTro.Tests.dll -parallel none -noshadow "$@"
