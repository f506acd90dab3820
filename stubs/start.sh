#!/usr/bin/env bash
# 启动 CodePlus：先启动它要用的替身（stubs/SqlServer 的 SQL Server 替身服务器，监听 127.0.0.1:14330；
# Oracle 连接所用的 PostgreSQL 由 stubs/OracleClient/pg.sh 启动），再从输出目录 bin/ 启动 CodePlus.exe。
# 需要图形显示；没有时用 xvfb-run 包一层。
set -euo pipefail
cd "$(dirname "$0")/.."
[ -f bin/CodePlus.exe ] || dotnet build build/CodePlus.slnx -nologo -v q
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
  nohup mono bin/stubs/SqlServer/SqlServer.exe 14330 stubs/SqlServer/seed.sql > /tmp/codeplus-sqlserver.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
fi
[ -f stubs/OracleClient/pg.sh ] && bash stubs/OracleClient/pg.sh
cd bin
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a mono CodePlus.exe; else exec mono CodePlus.exe; fi
