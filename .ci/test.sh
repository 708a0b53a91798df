#!/usr/bin/env bash
# The README's test command: starts MariaDB, builds the solution and runs every test under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
bash .ci/mariadb.sh
dotnet build BRIDATO.slnx -v q -nologo
# A display of its own for the WinForms dialogs' tests.
n=120; while [ -e /tmp/.X$n-lock ]; do n=$((n+1)); done
Xvfb :$n -nolisten tcp >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb 2>/dev/null' EXIT
export DISPLAY=:$n
for i in $(seq 1 100); do [ -S /tmp/.X11-unix/X$n ] && break; sleep 0.1; done
out=$(mktemp)
rc=0
# One test project at a time: under load, Mono's LDAP client (Novell.Directory.Ldap) races on disconnect.
dotnet test BRIDATO.slnx --no-build -nologo -m:1 2>&1 | tee "$out" || rc=$?
grep -oE "Failed: +[0-9]+, Passed: +[0-9]+" "$out" | awk -F'[:,]' '{f+=$2; p+=$4} END {print p " passed, " f " failed"}'
exit $rc
