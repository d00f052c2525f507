#!/usr/bin/env bash
# Installs what building, running and testing the program need on a Debian machine, and starts the
# Firebird server with the program's database. Run as root (or with sudo) from the repository root.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
pakete="mono-devel libgdiplus xvfb xauth gcc firebird3.0-server firebird3.0-utils cups printer-driver-cups-pdf poppler-utils xdg-utils dillo"
fehlt=""
for p in $pakete; do dpkg -s "$p" >/dev/null 2>&1 || fehlt="$fehlt $p"; done
if [ -n "$fehlt" ]; then
  apt-get update -q
  apt-get install -y -q $fehlt
fi

# printer: CUPS with the cups-pdf queue "PDF" as default printer (printed files land in ~/PDF)
pgrep -x cupsd >/dev/null || /usr/sbin/cupsd
for i in $(seq 1 20); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF

# documents (Hilfe > Dokumentation): xdg-open opens HTML files in the browser dillo
xdg-mime default dillo.desktop text/html

# Firebird server on localhost with the program's database
sh pelronor/db/firebird_setup.sh
