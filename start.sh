#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:${PORT:-8080}/Default.aspx: nginx passes every
# request to fastcgi-mono-server4. Both run in the foreground and stop when this script ends.
# SITE_ROOT serves a copy of src/ instead (the tests' own, with its own App_Data).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/ReservationPortal.csproj -nologo -v q
port=${PORT:-8080}
tmp=$(mktemp -d)
chmod 755 "$tmp"
root=${SITE_ROOT:-$PWD/src}
mkdir -p "$root/App_Data"
cat > "$tmp/nginx.conf" <<CONF
daemon off;
pid $tmp/nginx.pid;
events {}
http {
    access_log off;
    client_body_temp_path $tmp/body;
    fastcgi_temp_path $tmp/fastcgi;
    server {
        listen 127.0.0.1:$port;
        root $root;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((port + 1000));
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$tmp"' EXIT
fastcgi-mono-server4 /applications=/:"$root/" /socket=tcp:127.0.0.1:$((port + 1000)) &
nginx -p "$tmp" -e "$tmp/error.log" -c "$tmp/nginx.conf" &
wait -n
