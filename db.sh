#!/bin/bash
# Starts MariaDB for pribeVik on 127.0.0.1 with its own data folder (.db/, git-ignored) and loads
# the database folder (database/*.sql, in name order) into the database `dbo` when it is new.
# With --reload the database is dropped and loaded again. PRIBEVIK_DB_PORT sets the port (3306).
set -e
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
PORT=${PRIBEVIK_DB_PORT:-3306}
DB=$ROOT/.db
SOCK=$DB/mysqld.sock
sql() { mariadb --protocol=socket -S "$SOCK" -uroot "$@"; }

if ! sql -e 'SELECT 1' >/dev/null 2>&1; then
  mkdir -p "$DB"
  if [ ! -d "$DB/data/mysql" ]; then
    mariadb-install-db --user="$(whoami)" --datadir="$DB/data" --auth-root-authentication-method=socket >"$DB/install.log" 2>&1
  fi
  mariadbd --user="$(whoami)" --datadir="$DB/data" --socket="$SOCK" --port="$PORT" --bind-address=127.0.0.1 \
    --pid-file="$DB/mysqld.pid" --log-error="$DB/error.log" --character-set-server=utf8mb4 \
    --collation-server=utf8mb4_general_ci --lower-case-table-names=1 >/dev/null 2>&1 &
  for i in $(seq 1 60); do sql -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 1; done
  sql -e 'SELECT 1' >/dev/null
fi

if [ "$1" = "--reload" ] || ! sql -e 'USE dbo' >/dev/null 2>&1; then
  sql -e "DROP DATABASE IF EXISTS dbo; CREATE DATABASE dbo;
          CREATE USER IF NOT EXISTS 'pribevik'@'127.0.0.1' IDENTIFIED BY 'pribevik';
          GRANT ALL PRIVILEGES ON dbo.* TO 'pribevik'@'127.0.0.1';
          GRANT SELECT ON mysql.proc TO 'pribevik'@'127.0.0.1';"
  for f in "$ROOT"/database/*.sql; do
    [ -e "$f" ] && sql dbo < "$f"
  done
fi
echo "MariaDB on 127.0.0.1:$PORT, database dbo"
