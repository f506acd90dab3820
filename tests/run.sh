#!/usr/bin/env bash
# 构建全部程序集和测试，并在 Mono 下运行 xunit 测试。
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build build/CodePlus.slnx -nologo -v q
dotnet build tests/CodePlus.Tests.csproj -nologo -v q
# Oracle 提供程序的测试要用 PostgreSQL（替身 stubs/OracleClient）
bash stubs/OracleClient/pg.sh
# 运行器放到测试目录里运行，使 Application.StartupPath 是 tests/bin
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* tests/bin/
cd tests/bin
set +e
[ -n "${DISPLAY:-}" ] || xvfb=(xvfb-run -a)
MONO_IOMAP=all ${xvfb[@]+"${xvfb[@]}"} mono xunit.console.exe CodePlus.Tests.dll -noshadow -parallel none -xml results.xml
rc=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as E
a = E.parse("results.xml").getroot().find("assembly")
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {a.get('skipped')} skipped")
PY
exit $rc
