#!/bin/bash
# Starts PostgreSQL, builds, starts the mail stand-in, the site and nginx on http://localhost:8080/.
cd "$(dirname "$0")"
service postgresql start
su postgres -c "createuser om; createdb -O om om; psql -qc \"ALTER ROLE om PASSWORD 'om'\"" 2>/dev/null
PGPASSWORD=om psql -q -h localhost -U om om -f db/schema.sql
dotnet build || exit 1
trap 'kill $(jobs -p)' EXIT
python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:2525 > mail.log 2>&1 &
fastcgi-mono-server4 /applications=/:$PWD/ /socket=tcp:127.0.0.1:9000 > mono.log 2>&1 &
nginx -p "$PWD/" -c nginx.conf
