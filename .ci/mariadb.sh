#!/usr/bin/env bash
# Private MariaDB holding the zxrdtser server database: bash .ci/mariadb.sh start|stop
# Fresh on each start, on 127.0.0.1:$ZXRD_DB_PORT (5166, the code's default port), data in $ZXRD_DB_DIR/data.
# Account of the code's connection string: root / DB_PASSWORD from 127.0.0.1. Needs Debian's mariadb-server; run as root.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dir=${ZXRD_DB_DIR:-/tmp/zxrdtser-db}
port=${ZXRD_DB_PORT:-5166}
sock=$dir/mariadbd.sock
cli() { mariadb --no-defaults --socket="$sock" -uroot "$@"; }

stop() {
  [ -f "$dir/mariadbd.pid" ] || return 0
  local pid; pid=$(cat "$dir/mariadbd.pid")
  mariadb-admin --no-defaults --socket="$sock" -uroot shutdown 2>/dev/null || kill "$pid" 2>/dev/null || true
  for _ in $(seq 30); do kill -0 "$pid" 2>/dev/null || break; sleep 1; done
  rm -f "$dir/mariadbd.pid"
}

case "${1:-}" in
start)
  stop
  mkdir -p "$dir"; rm -rf "$dir/data"
  mariadb-install-db --no-defaults --user=root --datadir="$dir/data" --skip-test-db >"$dir/install.log" 2>&1 \
    || { cat "$dir/install.log"; exit 1; }
  # the teacher console's own launcher: runs the server as process "zxsqld", the name the console looks for
  ZXRD_DB_DIR="$dir" ZXRD_DB_PORT="$port" sh "$root/data/startsql.bat"
  for _ in $(seq 60); do cli -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 1; done
  cli -e 'SELECT 1' >/dev/null || { cat "$dir/error.log"; exit 1; }
  cli -e "CREATE USER 'root'@'127.0.0.1' IDENTIFIED BY 'DB_PASSWORD';
          GRANT ALL PRIVILEGES ON *.* TO 'root'@'127.0.0.1' WITH GRANT OPTION;"
  cli <"$root/data/zxrdtser.sql"
  echo "mariadb: zxrdtser on 127.0.0.1:$port (socket $sock)"
  ;;
stop) stop ;;
*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
