#!/usr/bin/env bash
# Builds the solution and runs the example from the product tree (build/Bin as working folder),
# with MariaDB started on loopback.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
./start-mariadb.sh
dotnet build DICommon.sln
cd build/Bin
mono DICommon.Example.exe
