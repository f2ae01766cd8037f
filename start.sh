#!/bin/bash
# Builds Telrelio, creates its SQLite database from the schema script if missing, and serves it
# with fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (default 8080). Ctrl-C stops both.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-$((PORT + 1))}
WEB=$PWD/Telrelio.App.Web
RUN=$(mktemp -d /tmp/telrelio.XXXXXX)

dotnet build Telrelio.sln -v q -nologo
[ -f "$WEB/App_Data/Telrelio.sqlite" ] || sqlite3 "$WEB/App_Data/Telrelio.sqlite" < Telrelio.App.Model/schema.sql

cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$PORT;
        root $WEB;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
    }
}
CONF

fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$FASTCGI_PORT &
FASTCGI=$!
trap 'kill $FASTCGI $NGINX 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
nginx -c "$RUN/nginx.conf" &
NGINX=$!
echo "Telrelio: http://127.0.0.1:$PORT/"
wait $NGINX
