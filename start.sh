#!/bin/bash
# Starts the site: Xvfb, fastcgi-mono-server4 and nginx on 127.0.0.1 (default port 8080).
# Usage: ./start.sh [port] [site root]   then open http://127.0.0.1:<port>/Default.aspx
# (a published site's folder is served the same way, as its own site root)
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
WEB="$(cd "${2:-$ROOT/web}" && pwd)"
PORT="${1:-8080}"
FCGI_PORT=$((PORT + 1000))
RUN="$ROOT/.run/$PORT"
mkdir -p "$RUN/tmp" "$WEB/Public/File/Temp" "$WEB/SymeZaControls/Program/Temp"

# The spell dictionaries are made from Debian's word lists when absent.
[ ! -f "$WEB/SymeZaControls/Spell/make-tdf.sh" ] || sh "$WEB/SymeZaControls/Spell/make-tdf.sh"

# The databases are made from the schema when absent.
for db in "$WEB/App_Data/data.mdb" "$WEB/Public/File/data0.mdb"; do
    [ -f "$db" ] || [ ! -f "$WEB/App_Data/schema.sql" ] || sqlite3 "$db" < "$WEB/App_Data/schema.sql"
done

export MONO_IOMAP=all
# Mono's host unloads the application, aborting the requests under way, when a web.config below
# the site changes; an export writes one into web/export/<site>/ and deletes the old one: the
# host watches no files (restart the site after changing its files or web/Bin).
export MONO_MANAGED_WATCHER=disabled
export DISPLAY="${DISPLAY:-:$((PORT % 100 + 10))}"
Xvfb "$DISPLAY" -screen 0 1024x768x16 -nolisten tcp >"$RUN/xvfb.log" 2>&1 &
XVFB=$!
fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$FCGI_PORT >"$RUN/fastcgi.log" 2>&1 &
FCGI=$!

cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 64; }
http {
    access_log $RUN/access.log;
    client_body_temp_path $RUN/tmp/body;
    fastcgi_temp_path $RUN/tmp/fastcgi;
    proxy_temp_path $RUN/tmp/proxy;
    uwsgi_temp_path $RUN/tmp/uwsgi;
    scgi_temp_path $RUN/tmp/scgi;
    include /etc/nginx/mime.types;
    client_max_body_size 32m;
    # Mono sends text/html without a charset: the pages are UTF-8.
    charset utf-8;
    server {
        listen 127.0.0.1:$PORT;
        root $WEB;
        index Default.aspx;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_read_timeout 300s;
        }
    }
}
CONF
echo "Site: http://127.0.0.1:$PORT/Default.aspx"
nginx -c "$RUN/nginx.conf" -p "$RUN" &
NGINX=$!
trap 'kill $NGINX $FCGI $XVFB 2>/dev/null' EXIT
trap 'exit 0' TERM INT
wait $NGINX
