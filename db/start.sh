#!/usr/bin/env bash
# Starts a local MariaDB for the game on 127.0.0.1:3306 (data in ${GAME_DB_DIR:-/tmp/game-db}),
# creates database/user game (password game) and loads schema.sql. Safe to run twice.
set -eu
cd "$(dirname "$0")"
export PATH="$PATH:/usr/sbin:/sbin"
DIR="${GAME_DB_DIR:-/tmp/game-db}"
SOCK="$DIR/mysqld.sock"

if ! command -v mariadbd >/dev/null && ! command -v mysqld >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
  service mariadb stop >/dev/null 2>&1 || true  # in case the package started its own server
fi

if ! mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  mkdir -p "$DIR"
  if [ ! -d "$DIR/data/mysql" ]; then
    mariadb-install-db --no-defaults --user=root --datadir="$DIR/data" \
      --auth-root-authentication-method=socket --skip-test-db >"$DIR/install.log" 2>&1
  fi
  nohup mariadbd --no-defaults --user=root --datadir="$DIR/data" --socket="$SOCK" \
    --pid-file="$DIR/mysqld.pid" --log-error="$DIR/error.log" \
    --bind-address=127.0.0.1 --port=3306 \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    </dev/null >/dev/null 2>&1 &
  for _ in $(seq 60); do
    mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
    sleep 0.5
  done
  mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null || { tail -n 20 "$DIR/error.log"; exit 1; }
fi

mariadb --no-defaults --socket="$SOCK" -uroot --default-character-set=utf8mb4 <<'SQL'
CREATE DATABASE IF NOT EXISTS game CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'game'@'127.0.0.1' IDENTIFIED BY 'game';
CREATE USER IF NOT EXISTS 'game'@'localhost' IDENTIFIED BY 'game';
GRANT ALL PRIVILEGES ON game.* TO 'game'@'127.0.0.1', 'game'@'localhost';
SQL
mariadb --no-defaults --socket="$SOCK" -uroot --default-character-set=utf8mb4 game <schema.sql
echo "MariaDB ready on 127.0.0.1:3306 (database game, user game)"
