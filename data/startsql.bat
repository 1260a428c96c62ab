#!/bin/sh
# Linux stand-in for the bundled startsql.bat: starts the zxrdtser server of .ci/mariadb.sh as process "zxsqld".
cd "$(dirname "$0")"; PATH=$PATH:/usr/sbin
dir=${ZXRD_DB_DIR:-/tmp/zxrdtser-db}
port=$(head -n1 port.ini 2>/dev/null | tr -dc 0-9)
port=${port:-${ZXRD_DB_PORT:-5166}}
[ -x "$dir/zxsqld" ] || ln -f "$(command -v mariadbd)" "$dir/zxsqld" 2>/dev/null || cp "$(command -v mariadbd)" "$dir/zxsqld"
"$dir/zxsqld" --no-defaults --user=root --datadir="$dir/data" --socket="$dir/mariadbd.sock" --pid-file="$dir/mariadbd.pid" \
  --port="$port" --bind-address=127.0.0.1 --skip-name-resolve --lower_case_table_names=1 \
  --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --log-error="$dir/error.log" </dev/null >/dev/null 2>&1 &
