#!/usr/bin/env bash
# Builds the site and serves src/: fastcgi-mono-server4 on a loopback port, nginx in front of it
# on 127.0.0.1:$PORT (8080 unless set). Stops both on Ctrl-C.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
SITE=$PWD/src
RUN=$(mktemp -d)
dotnet build src/SMS.csproj
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE"/ /socket=tcp:127.0.0.1:"$FASTCGI_PORT" &
trap 'kill $!; nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null; rm -rf "$RUN"' EXIT
echo "Serving http://127.0.0.1:$PORT/ExportImportInformation/GetReport"
nginx -c "$RUN/nginx.conf" -g 'daemon off;'
