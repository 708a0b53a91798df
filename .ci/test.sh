#!/usr/bin/env bash
# The README's test command: starts MariaDB, builds the solution and runs every test under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
bash .ci/mariadb.sh
dotnet build BRIDATO.slnx -v q -nologo
out=$(mktemp)
rc=0
xvfb-run -a dotnet test BRIDATO.slnx --no-build -nologo 2>&1 | tee "$out" || rc=$?
grep -oE "Failed: +[0-9]+, Passed: +[0-9]+" "$out" | awk -F'[:,]' '{f+=$2; p+=$4} END {print p " passed, " f " failed"}'
exit $rc
