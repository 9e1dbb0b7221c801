#!/usr/bin/env bash
# Starts the local PostgreSQL server if it is down, creates the role and the database if they are
# missing, and loads schema.sql into an empty database. Safe to run again.
# Usage: bash db/setup.sh [database]   (default: brimetec)
set -e
db=${1:-brimetec}
here=$(cd "$(dirname "$0")" && pwd)
pg() { if [ "$(id -u)" = 0 ]; then su postgres -c "$*"; else sudo -u postgres sh -c "$*"; fi; }
pg "pg_isready -q" || service postgresql start
until pg "pg_isready -q"; do sleep 1; done
pg "psql -tAc \"select 1 from pg_roles where rolname='brimetec'\"" | grep -q 1 \
  || pg "psql -qc \"create role brimetec login createdb password 'brimetec'\""
pg "psql -tAc \"select 1 from pg_database where datname='$db'\"" | grep -q 1 \
  || pg "psql -qc 'create database $db owner brimetec'"
tables=$(PGPASSWORD=brimetec psql -h localhost -U brimetec -d "$db" -tAc "select count(*) from pg_tables where schemaname='public'")
if [ "$tables" = 0 ]; then
  PGPASSWORD=brimetec psql -q -h localhost -U brimetec -d "$db" -v ON_ERROR_STOP=1 -f "$here/schema.sql"
fi
