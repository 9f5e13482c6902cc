#!/usr/bin/env bash
# Installs what is missing, builds, starts the database, the stand-ins and the site, and serves it at
# http://127.0.0.1:8080/ until stopped (Ctrl+C).
set -euo pipefail
source "$(dirname "$0")/scripts/site.sh"
install_packages
build_site
trap stop_all EXIT
start_all keep
echo "Serving http://127.0.0.1:$SITE_PORT/ (back office: admin / admin123). Ctrl+C stops."
while sleep 3600; do :; done
