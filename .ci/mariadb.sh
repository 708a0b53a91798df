#!/usr/bin/env bash
# Starts a local MariaDB for the tests and the README runs: 127.0.0.1:3306,
# user bridato / password bridato (the code lower-cases passwords), with the
# settings the ORM needs. Idempotent: does nothing when the server answers.
set -eu
DATA=${BRIDATO_DB_DIR:-/tmp/bridato-mariadb}
SOCK=$DATA/mysqld.sock
if mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then exit 0; fi
mkdir -p "$DATA"
cat > "$DATA/my.cnf" <<CNF
[mysqld]
datadir=$DATA/data
socket=$SOCK
port=3306
bind-address=127.0.0.1
user=root
lower_case_table_names=1
sql_mode=''
character-set-server=latin1
collation-server=latin1_swedish_ci
innodb_strict_mode=0
max_allowed_packet=256M
log_bin_trust_function_creators=1
skip-name-resolve
CNF
if [ ! -d "$DATA/data/mysql" ]; then
  mariadb-install-db --defaults-file="$DATA/my.cnf" --auth-root-authentication-method=normal >/dev/null
fi
nohup mariadbd --defaults-file="$DATA/my.cnf" >"$DATA/mysqld.log" 2>&1 &
for i in $(seq 1 60); do
  mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
  sleep 1
done
mariadb --socket="$SOCK" -uroot <<SQL
CREATE USER IF NOT EXISTS 'bridato'@'127.0.0.1' IDENTIFIED BY 'bridato';
CREATE USER IF NOT EXISTS 'bridato'@'localhost' IDENTIFIED BY 'bridato';
GRANT ALL PRIVILEGES ON *.* TO 'bridato'@'127.0.0.1' WITH GRANT OPTION;
GRANT ALL PRIVILEGES ON *.* TO 'bridato'@'localhost' WITH GRANT OPTION;
FLUSH PRIVILEGES;
SQL
