#!/usr/bin/env bash
# Builds everything (app, stand-ins, server replacement) and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/WebServices/WebServices.csproj -v q -nologo
dotnet build ConsumoMasivo.sln -v q -nologo
# Each run gets its own HOME (the app's database) and data folder, whatever the caller exported.
tmp=$(mktemp -d -t consumomasivo-tests.XXXXXX)
trap 'rm -rf "$tmp"' EXIT
dotnet test tests/ConsumoMasivo.Tests/ConsumoMasivo.Tests.csproj --no-build -nologo \
  -e HOME="$tmp" -e CONSUMOMASIVO_DATA="$tmp/consumomasivo-data"
