#!/usr/bin/env bash
# Installs what building, running and testing the program need on a Debian machine, and starts the
# Firebird server with the program's database. Run as root (or with sudo) from the repository root.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
pakete="mono-devel libgdiplus xvfb xauth firebird3.0-server firebird3.0-utils"
fehlt=""
for p in $pakete; do dpkg -s "$p" >/dev/null 2>&1 || fehlt="$fehlt $p"; done
if [ -n "$fehlt" ]; then
  apt-get update -q
  apt-get install -y -q $fehlt
fi
