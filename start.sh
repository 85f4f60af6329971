#!/usr/bin/env bash
# Starts the admin site: builds it if needed, then serves web/ through nginx and
# fastcgi-mono-server4, both on 127.0.0.1, until Ctrl-C.
#   PORT (default 8080)        the port nginx listens on
#   FCGI_PORT (default PORT+1) the port between nginx and Mono
#   SITE (default ./web)       the site root to serve (the tests serve a copy)
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
fcgi=${FCGI_PORT:-$((port + 1))}
[ -f "$here/web/Bin/Backend.dll" ] || dotnet build "$here/web/Backend.csproj" -c Release -nologo -v q
site=$(cd "${SITE:-$here/web}" && pwd)
mkdir -p "$site/image" "$site/html"
run=$(mktemp -d)
chmod 755 "$run"
# the worker runs as root when nginx is started as root, so it can read a checkout under /root
[ "$(id -u)" = 0 ] && user="user root;" || user=""
cat > "$run/nginx.conf" <<EOF
$user
worker_processes 1;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_max_body_size 20m;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    index index.html;
    # the pages' classes sit beside them in admin/ and are compiled into Bin, not served
    location ~ \.cs\$ { return 404; }
    location ~ \.aspx(/|$) {
      fastcgi_split_path_info ^(.+\.aspx)(/.*)\$;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO \$fastcgi_path_info;
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
EOF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi > "$run/mono.log" 2>&1 &
mono=$!
nginx -c "$run/nginx.conf" -g "daemon off;" &
web=$!
trap 'kill $web $mono 2>/dev/null; wait; rm -rf "$run"; exit 0' INT TERM
# the first request creates the database (Global.asax) and compiles the pages
for i in $(seq 120); do
  curl -sf -o /dev/null "http://127.0.0.1:$port/admin/login.aspx" && break
  kill -0 $mono 2>/dev/null || { cat "$run/mono.log"; exit 1; }
  sleep 1
done
echo "Admin site: http://127.0.0.1:$port/admin/login.aspx (Ctrl-C stops it)"
wait
