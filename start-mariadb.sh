#!/usr/bin/env bash
# Starts MariaDB on 127.0.0.1:3306 unless it already answers there, with lower_case_table_names=1
# (the queries mix table-name case), and creates the test user that tests and the example use.
set -euo pipefail
DATADIR="${DI_MARIADB_DIR:-/tmp/dicommon-mariadb}"
SOCKET="$DATADIR/mysqld.sock"
USER_NAME=di_test
USER_PASSWORD=di_test_pw

if mariadb --protocol=tcp -h127.0.0.1 -P3306 -u"$USER_NAME" -p"$USER_PASSWORD" -e "SELECT 1" >/dev/null 2>&1; then
  exit 0
fi
# A server without the test user (the system's own, say) holds the port: stop it.
if mariadb-admin --protocol=tcp -h127.0.0.1 -P3306 ping >/dev/null 2>&1; then
  mariadb-admin -uroot shutdown
fi
if [ ! -d "$DATADIR/mysql" ]; then
  mkdir -p "$DATADIR"
  mariadb-install-db --datadir="$DATADIR" --user="$(id -un)" --auth-root-authentication-method=socket >/dev/null
fi
nohup mariadbd --no-defaults --datadir="$DATADIR" --socket="$SOCKET" --pid-file="$DATADIR/mysqld.pid" \
  --bind-address=127.0.0.1 --port=3306 --lower_case_table_names=1 --user="$(id -un)" \
  --log-error="$DATADIR/error.log" >/dev/null 2>&1 &
for _ in $(seq 1 60); do
  mariadb-admin --socket="$SOCKET" -uroot ping >/dev/null 2>&1 && break
  sleep 1
done
mariadb --socket="$SOCKET" -uroot <<SQL
CREATE USER IF NOT EXISTS '$USER_NAME'@'%' IDENTIFIED BY '$USER_PASSWORD';
CREATE USER IF NOT EXISTS '$USER_NAME'@'localhost' IDENTIFIED BY '$USER_PASSWORD';
GRANT ALL PRIVILEGES ON *.* TO '$USER_NAME'@'%';
GRANT ALL PRIVILEGES ON *.* TO '$USER_NAME'@'localhost';
SQL
