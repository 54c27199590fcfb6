#!/bin/bash
# Builds the four libraries, the stand-ins and the tests, starts MariaDB and the SQL Server
# stand-in on 127.0.0.1, then runs the tests (bash run.sh test) or the example (bash run.sh example).
set -euo pipefail
cd "$(dirname "$0")"
export MARIADB_HOST=127.0.0.1 MARIADB_PORT=${MARIADB_PORT:-13306} SQLSERVER_PORT=${SQLSERVER_PORT:-11433}
TMP=$(mktemp -d)
PIDS=""
trap 'kill $PIDS 2>/dev/null || true; wait 2>/dev/null || true; rm -rf "$TMP"' EXIT

dotnet build TELLALIO.slnx -nologo -v q -clp:ErrorsOnly
for dir in tests/bin/Debug/net48 example/bin/Debug/net48; do
    gcc -shared -fPIC -O2 -o "$dir/libkernel32.so" stubs/kernel32/kernel32.c
done

# MariaDB, its data in the temporary folder, and the databases the tests and the example use.
mariadb-install-db --no-defaults --datadir="$TMP/data" --auth-root-authentication-method=normal > "$TMP/mariadb.log" 2>&1
mariadbd --no-defaults --user=root --datadir="$TMP/data" --socket="$TMP/mariadb.sock" --skip-name-resolve \
    --bind-address=127.0.0.1 --port="$MARIADB_PORT" >> "$TMP/mariadb.log" 2>&1 &
PIDS="$!"
for i in $(seq 120); do mariadb-admin --no-defaults --socket="$TMP/mariadb.sock" ping > /dev/null 2>&1 && break; sleep 0.5; done
mariadb --no-defaults --socket="$TMP/mariadb.sock" -uroot <<'SQL'
CREATE DATABASE tellalio CHARACTER SET utf8mb4;
CREATE DATABASE tellalio_ora CHARACTER SET utf8mb4;
CREATE USER 'tellalio'@'%' IDENTIFIED BY 'tellalio';
GRANT ALL ON *.* TO 'tellalio'@'%';
SQL

dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll > "$TMP/sqlserver.log" 2>&1 &
PIDS="$PIDS $!"
for i in $(seq 120); do (exec 3<> "/dev/tcp/127.0.0.1/$SQLSERVER_PORT") 2> /dev/null && break; sleep 0.5; done

case "${1:-test}" in
test)
    status=0
    mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
        tests/bin/Debug/net48/TELLALIO.Tests.dll -noshadow | tee "$TMP/test.log" || status=$?
    grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$TMP/test.log" |
        awk -F'[:,] *' '{ print $2 - $6 - $8 " passed, " $6 + $4 " failed" }'
    exit $status
    ;;
example)
    cd example/bin/Debug/net48
    mono Example.exe "${2:-example.ini}"
    ;;
esac
