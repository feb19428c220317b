#!/usr/bin/env bash
# Firebird 3 server for the tests of 009 (FirebirdDataProvider): Debian's firebird3.0-server, SYSDBA password
# "masterkey" preseeded, listening on 127.0.0.1:3050 (Debian's default RemoteBindAddress = localhost), and an
# empty test database /var/lib/firebird/3.0/data/valvidex_tests.fdb.
set -eu
export DEBIAN_FRONTEND=noninteractive
echo "firebird3.0-server shared/firebird/sysdba_password/first_install password masterkey" | debconf-set-selections
apt-get install -y -qq firebird3.0-server >/dev/null
# No init system here: the package could not start it.
/etc/init.d/firebird3.0 start
for i in $(seq 1 30); do (echo > /dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 1; done
rm -f /var/lib/firebird/3.0/data/valvidex_tests.fdb
echo "CREATE DATABASE '127.0.0.1:/var/lib/firebird/3.0/data/valvidex_tests.fdb' USER 'SYSDBA' PASSWORD 'masterkey';" | isql-fb -q
