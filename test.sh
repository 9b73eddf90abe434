#!/usr/bin/env bash
# Builds every project into build/ and runs all tests under Mono, with MariaDB started on loopback.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The helpers read the OS language (DIUtility.GetEveryOneGroupName); C.UTF-8 gives no language.
export LANG=en_US.UTF-8
./start-mariadb.sh
dotnet build DICommon.sln
dotnet test DICommon.sln --no-build
