#!/usr/bin/env bash
# Installs MariaDB when missing, starts it on 127.0.0.1:3306 and creates the databases and the user
# that the program (appsettings.json), the EF tools (TelnelorContextFactory) and the tests use.
# With --migrate it also applies the migrations and loads the first admin user (first-admin.sql).
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v mariadbd >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -q
  apt-get install -y -q mariadb-server
fi

if ! mariadb -e "select 1" >/dev/null 2>&1; then
  service mariadb start || (mysqld_safe --bind-address=127.0.0.1 --port=3306 >/dev/null 2>&1 &)
  for _ in $(seq 1 60); do mariadb -e "select 1" >/dev/null 2>&1 && break; sleep 1; done
fi

mariadb <<'SQL'
CREATE USER IF NOT EXISTS 'dev_user'@'localhost' IDENTIFIED BY '<password>';
CREATE USER IF NOT EXISTS 'dev_user'@'127.0.0.1' IDENTIFIED BY '<password>';
CREATE DATABASE IF NOT EXISTS TelnelorDevDB;
GRANT ALL PRIVILEGES ON TelnelorDevDB.* TO 'dev_user'@'localhost', 'dev_user'@'127.0.0.1';
GRANT ALL PRIVILEGES ON `TelnelorTest%`.* TO 'dev_user'@'localhost', 'dev_user'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL

if [ "${1:-}" = "--migrate" ]; then
  dotnet tool restore
  dotnet ef database update --project Persistence.EFCore/Persistence.EFCore.csproj
  mariadb TelnelorDevDB < first-admin.sql
fi
