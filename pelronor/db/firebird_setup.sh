#!/bin/sh
# Sets up the local Firebird 3 server (Debian firebird3.0-server) for the program, without questions:
# SYSDBA password as the program connects (cls_statics: SYSDBA/masterkey), the database alias "pelronor"
# (INI: DatenbankOrdner={pelronor}), starts the server and creates the database from schema.sql once.
# Run as root: sh pelronor/db/firebird_setup.sh
set -eu
DIR=$(cd "$(dirname "$0")" && pwd)
FB_PASSWORD=masterkey
FB_ETC=/etc/firebird/3.0
FB_VAR=/var/lib/firebird/3.0
DB_FILE=$FB_VAR/data/pelronor.fdb

# 1. SYSDBA password: set in the security database while the server is stopped (embedded access as user firebird)
service firebird3.0 stop >/dev/null 2>&1 || true
echo "CREATE OR ALTER USER SYSDBA PASSWORD '$FB_PASSWORD';" \
  | runuser -u firebird -- isql-fb -q -user SYSDBA "$FB_VAR/system/security3.fdb"
sed -i "s/^ *ISC_PASSWORD=.*/ISC_PASSWORD=$FB_PASSWORD/" "$FB_ETC/SYSDBA.password"

# 2. database alias
grep -q '^pelronor *=' "$FB_ETC/databases.conf" || echo "pelronor = $DB_FILE" >> "$FB_ETC/databases.conf"

# 3. start the server (fbguard -daemon as user firebird) and wait for port 3050
service firebird3.0 start
for i in $(seq 1 30); do
  ss -ltn | grep -q ':3050 ' && break
  sleep 1
done

# 4. create the database and its tables once
if [ ! -f "$DB_FILE" ]; then
  echo "CREATE DATABASE 'localhost:pelronor' USER 'SYSDBA' PASSWORD '$FB_PASSWORD' PAGE_SIZE 16384 DEFAULT CHARACTER SET UTF8;" \
    | isql-fb -q
  isql-fb -q -user SYSDBA -password "$FB_PASSWORD" -i "$DIR/schema.sql" localhost:pelronor
fi
