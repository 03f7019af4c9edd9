#!/bin/sh
# Serves the site with fastcgi-mono-server4 behind nginx on 127.0.0.1:PORT (8080 unless given).
set -e
cd "$(dirname "$0")"
port=${1:-8080}
run=/tmp/shop-$port
[ -f App_Data/shop.db ] || sqlite3 App_Data/shop.db < App_Data/schema.sql
mkdir -p $run
sed "s|@PORT@|$port|; s|@FCGI@|$((port + 1))|; s|@RUN@|$run|; s|@ROOT@|$PWD|" nginx.conf > $run/nginx.conf
fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:$((port + 1)) > $run/mono.log 2>&1 &
echo $! > $run/mono.pid
nginx -c $run/nginx.conf
echo "Log in at http://127.0.0.1:$port/priretra/login.aspx"
