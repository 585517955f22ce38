#!/usr/bin/env bash
# 启动：编译网站，数据文件不存在时按脚本生成，经 nginx 与 fastcgi-mono-server4 在 127.0.0.1 上提供服务。
# 设置：PORT（默认 8080）、FCGI_PORT（默认 9000）、SITE（网站根目录，默认 src）。前台运行，Ctrl+C 停止。
set -eu
top=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
SITE=$(cd "${SITE:-$top/src}" && pwd)

dotnet build "$top/src/HouseSystem.csproj" -nologo -v q
data="$SITE/App_Data/HouseSystem.mdb"
[ -f "$data" ] || sqlite3 "$data" < "$top/src/App_Data/HouseSystem.sql"

run="$top/.run/$PORT"
mkdir -p "$run/logs" "$run/temp"
sed -e "s|@PORT@|$PORT|; s|@FCGI_PORT@|$FCGI_PORT|; s|@SITE@|$SITE|" "$top/conf/nginx.conf" > "$run/nginx.conf"

trap 'kill $(jobs -p) 2>/dev/null' EXIT INT TERM
(cd "$SITE" && exec fastcgi-mono-server4 --applications=/:. --socket=tcp:127.0.0.1:$FCGI_PORT) &
nginx -p "$run/" -e "$run/logs/error.log" -c "$run/nginx.conf" &
echo "http://127.0.0.1:$PORT/Index.aspx"
wait -n
