#!/usr/bin/env bash
# ./run.sh start  builds the site, makes App_Data/JobPortal.db from App_Data/schema.sql when it is
#                 missing, and serves it at http://127.0.0.1:$PORT/ (8080) through nginx and
#                 fastcgi-mono-server4 (port $FCGI_PORT, 9000), both on 127.0.0.1.
# ./run.sh stop   stops both.
# ./run.sh test   starts on a fresh database, runs tests/, stops.
set -e
cd "$(dirname "$0")"
root=$PWD; web=$root/src/OnlineJobPortal; run=/tmp/jobportal
export PORT=${PORT:-8080} FCGI_PORT=${FCGI_PORT:-9000} MONO_IOMAP=all

stop() {
  [ -f $run/nginx.pid ] && kill "$(cat $run/nginx.pid)" 2>/dev/null || true
  [ -f $run/fcgi.pid ] && kill "$(cat $run/fcgi.pid)" 2>/dev/null || true
  rm -f $run/*.pid
}

start() {
  stop
  mkdir -p $run "$web/images" "$web/Gallery"
  dotnet build "$web" -nologo -v q
  [ -f "$web/App_Data/JobPortal.db" ] || sqlite3 "$web/App_Data/JobPortal.db" < "$web/App_Data/schema.sql"
  cat > $run/nginx.conf <<CONF
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
  access_log off;
  client_body_temp_path $run; fastcgi_temp_path $run;
  server {
    listen 127.0.0.1:$PORT;
    root $web;
    client_max_body_size 20m;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
  fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:$FCGI_PORT > $run/fcgi.log 2>&1 &
  echo $! > $run/fcgi.pid
  nginx -c $run/nginx.conf
  for i in $(seq 60); do
    curl -sf -o /dev/null http://127.0.0.1:$PORT/ && { echo "serving http://127.0.0.1:$PORT/"; return; }
    sleep 2
  done
  echo "the site did not answer; see $run/fcgi.log" >&2; exit 1
}

case "$1" in
  start) start ;;
  stop) stop ;;
  test)
    rm -f "$web/App_Data/JobPortal.db"
    start
    trap stop EXIT
    dotnet test "$root/tests" ;;
  *) echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
