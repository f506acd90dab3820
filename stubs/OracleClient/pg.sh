#!/usr/bin/env bash
# 替身（stub）：为 Oracle 连接启动 PostgreSQL（Debian 的 postgresql 包），只监听 127.0.0.1:15432。
# 第一次运行时建立用户和数据库 codeplus，载入 dictionary.sql（Oracle 的数据字典）和 sample.sql（示例模式）。
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
data=${CODEPLUS_PGDATA:-/var/tmp/codeplus-pg}
port=15432
run() { if [ "$(id -u)" = 0 ]; then su postgres -s /bin/sh -c "$1"; else sh -c "$1"; fi; }
if [ ! -f "$data/PG_VERSION" ]; then
  mkdir -p "$data"
  [ "$(id -u)" = 0 ] && chown postgres "$data"
  run "$bin/initdb -D '$data' -U postgres -E UTF8 --locale=C --auth-local=trust --auth-host=scram-sha-256 >/dev/null"
fi
if ! run "$bin/pg_ctl -D '$data' status" >/dev/null 2>&1; then
  run "$bin/pg_ctl -D '$data' -l '$data/log' -w -o '-p $port -k /tmp -c listen_addresses=127.0.0.1' start" >/dev/null
fi
psql="psql -h /tmp -p $port -v ON_ERROR_STOP=1 -q"
if ! run "$psql -U postgres -tAc \"select 1 from pg_database where datname='codeplus'\"" | grep -q 1; then
  run "$psql -U postgres -c \"create role codeplus login password 'codeplus'\" -c 'create database codeplus owner codeplus'"
  run "$psql -U postgres -d codeplus -f '$here/dictionary.sql'"
  run "$psql -U codeplus -d codeplus -f '$here/sample.sql'"
fi
