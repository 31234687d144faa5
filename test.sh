#!/bin/bash
# Builds every part in the solution and runs the tests under Mono, against a MariaDB that db.sh
# starts and loads afresh from the database folder, with the services host and its ERP stand-in
# (start.sh) answering the ERP calls of the technician's and manager's jobs.
set -e
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
PORT=${PRIBEVIK_DB_PORT:-3306}
export MONO_IOMAP=all
dotnet build "$ROOT/pribeVik.sln" -nologo -v q
"$ROOT/db.sh" --reload
"$ROOT/start.sh"
OUT=$ROOT/tests/bin/Debug
sed -i "s/Port=[0-9]*;/Port=$PORT;/g" "$OUT/Tests.dll.config"
RUNNER=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)
mono "$RUNNER" "$OUT/Tests.dll" -parallel none "$@"
