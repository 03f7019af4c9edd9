#!/bin/sh
# Installs the Debian packages the site and its tests need, where missing.
set -e
missing=$(for p in mono-devel libmono-sqlite4.0-cil mono-fastcgi-server4 nginx-light sqlite3 curl; do dpkg -s $p >/dev/null 2>&1 || echo $p; done)
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing
fi
