#!/usr/bin/env bash
# Installs what is missing, builds, starts a fresh database, the stand-ins and the site, runs the tests
# and stops all it started.
set -euo pipefail
source "$(dirname "$0")/scripts/site.sh"
install_packages
build_site
dotnet build "$ROOT/tests/Tests.csproj" -nologo -v q
trap stop_all EXIT
start_all fresh
status=0
dotnet test "$ROOT/tests/Tests.csproj" --no-build -nologo "$@" | tee "$RUN/test.log" || status=$?
summary=$(grep -Eo 'Failed: +[0-9]+, Passed: +[0-9]+' "$RUN/test.log" | tail -1 || true)
[ -n "$summary" ] && echo "$(echo "$summary" | grep -Eo '[0-9]+' | tail -1) passed, $(echo "$summary" | grep -Eo '[0-9]+' | head -1) failed"
exit $status
