#!/usr/bin/env bash
# Builds everything (app, stand-ins, server replacement) and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/WebServices/WebServices.csproj -v q -nologo
dotnet build ConsumoMasivo.sln -v q -nologo
dotnet test tests/ConsumoMasivo.Tests/ConsumoMasivo.Tests.csproj --no-build -nologo
