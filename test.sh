#!/bin/sh
# Serves a copy of the site with a fresh database on 127.0.0.1:8090, runs the tests against it, stops it.
set -e
cd "$(dirname "$0")"
./install.sh
site=$(mktemp -d)
cp -r web.config nginx.conf start.sh App_Code App_Data src priretra "$site"
rm -f "$site/App_Data/shop.db"
"$site/start.sh" 8090
for i in $(seq 60); do curl -s -o /dev/null http://127.0.0.1:8090/priretra/login.aspx && break; sleep 1; done
status=0
SITE_URL=http://127.0.0.1:8090 SITE_DB="$site/App_Data/shop.db" dotnet test tests || status=$?
kill $(cat /tmp/shop-8090/mono.pid)
nginx -c /tmp/shop-8090/nginx.conf -s stop
rm -rf "$site"
exit $status
