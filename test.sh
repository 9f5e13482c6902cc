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
dotnet test "$ROOT/tests/Tests.csproj" --no-build -nologo "$@"
