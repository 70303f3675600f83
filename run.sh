#!/usr/bin/env bash
# bash run.sh start  builds the site and the stand-ins, starts PostgreSQL, the stand-ins, Mono and nginx, prints the address
# bash run.sh test   builds, starts all on a fresh test database, runs the tests, stops it all again
# bash run.sh stop   stops what start began (PostgreSQL stays up)
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/run
DB=${DB:-admission}

stop() {
    [ -f "$RUN/nginx.pid" ] && nginx -p "$RUN/" -c "$ROOT/conf/nginx.conf" -s stop 2>/dev/null || true
    for p in fastcgi services; do
        [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
        rm -f "$RUN/$p.pid"
    done
    sleep 1
}

wait_port() {
    for _ in $(seq 1 120); do (echo > "/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.5; done
    echo "port $1 did not open; see $RUN/*.log" >&2
    return 1
}

psql_admin() { su postgres -c "psql -qtAc \"$1\""; }

start() {
    dotnet build Admission.slnx -v q -nologo
    mkdir -p "$RUN/tmp"
    pg_ctlcluster "$(ls /etc/postgresql | sort -n | tail -1)" main start 2>/dev/null || true
    wait_port 5432
    [ "$(psql_admin "SELECT 1 FROM pg_roles WHERE rolname='admission'")" = 1 ] ||
        psql_admin "CREATE ROLE admission LOGIN SUPERUSER PASSWORD 'admission'"
    [ -z "${FRESH:-}" ] || psql_admin "DROP DATABASE IF EXISTS $DB"
    [ "$(psql_admin "SELECT 1 FROM pg_database WHERE datname='$DB'")" = 1 ] || psql_admin "CREATE DATABASE $DB OWNER admission"
    dotnet stubs/Services/bin/Debug/net10.0/Services.dll --out "$RUN" --schema src/App_Data/Schema.sql \
        --pg "Host=127.0.0.1;Username=admission;Password=admission;Database=$DB" --site http://127.0.0.1:8080 \
        --working-key "<ccavenue-working-key>" > "$RUN/services.log" 2>&1 &
    echo $! > "$RUN/services.pid"
    MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
    echo $! > "$RUN/fastcgi.pid"
    nginx -p "$RUN/" -c "$ROOT/conf/nginx.conf"
    wait_port 14330; wait_port 2525; wait_port 18080; wait_port 9000; wait_port 8080
    curl -s -o /dev/null --max-time 120 http://127.0.0.1:8080/Default.aspx || true
    echo "The site runs at http://127.0.0.1:8080/Default.aspx (admin: http://127.0.0.1:8080/Login.aspx)"
}

case "${1:-}" in
    start) stop; start ;;
    stop) stop ;;
    test)
        stop
        rm -f "$RUN"/*.log
        DB=admission_test FRESH=1 start
        su postgres -c "psql -d admission_test -qc \"INSERT INTO MIRMUserSection VALUES ('testadmin', 'test-password', 1)\""
        trap stop EXIT
        dotnet test tests/Tests.csproj --no-build -nologo 2>&1 | tee "$RUN/test.out"
        sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/tests: \2 passed, \1 failed/p' "$RUN/test.out"
        ;;
    *) echo "usage: bash run.sh start|test|stop" >&2; exit 2 ;;
esac
