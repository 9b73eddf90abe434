#!/usr/bin/env bash
# Builds every project into build/ and runs all tests under Mono, with MariaDB started on loopback.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
./start-mariadb.sh
dotnet build DICommon.sln
dotnet test DICommon.sln --no-build
