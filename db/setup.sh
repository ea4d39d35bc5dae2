#!/usr/bin/env bash
# Starts MariaDB on 127.0.0.1 unless it runs, then creates the database, its user and tables, and
# loads the sample data.
set -e
cd "$(dirname "$0")"
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  mysqld_safe --bind-address=127.0.0.1 >/dev/null 2>&1 &
  for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql < schema.sql
mysql phenotogenobrowser < sample.sql
