# Shared steps of test.sh and start.sh: install, build, start and stop MariaDB, the gateway stand-in,
# the site (fastcgi-mono-server4) and nginx. Everything runs from .run/ in the checkout.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
SITE=$ROOT/src/Evtetor
RUN=$ROOT/.run
DB_PORT=3307
GATEWAY_PORT=8091
FASTCGI_PORT=9091
SITE_PORT=8080
PAYTM_MERCHANT_KEY=YOUR_PAYTM_MERCHANT_KEY
export SMS_LOG=$RUN/sms.log PAYTM_MERCHANT_KEY
export PAYTM_STAGING_MERCHANT_KEY=YOUR_PAYTM_STAGING_MERCHANT_KEY

install_packages() {
    local missing=""
    command -v mono >/dev/null || missing="$missing mono-complete"
    command -v fastcgi-mono-server4 >/dev/null || missing="$missing mono-fastcgi-server4"
    command -v nginx >/dev/null || missing="$missing nginx-light"
    command -v mariadbd >/dev/null || missing="$missing mariadb-server"
    command -v wkhtmltopdf >/dev/null || missing="$missing wkhtmltopdf"
    command -v npm >/dev/null || missing="$missing npm"
    command -v curl >/dev/null || missing="$missing curl"
    if [ -n "$missing" ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
    fi
}

build_site() {
    (cd "$ROOT" && npm install --no-audit --no-fund --silent)
    mkdir -p "$SITE/Scripts" "$SITE/fonts"
    cp "$ROOT/node_modules/jquery/dist/jquery.js" "$SITE/Scripts/jquery-$(node -p "require('$ROOT/node_modules/jquery/package.json').version").js"
    cp "$ROOT/node_modules/bootstrap/dist/js/bootstrap.js" "$SITE/Scripts/"
    cp "$ROOT/node_modules/bootstrap/dist/css/bootstrap.css" "$SITE/Content/"
    cp "$ROOT"/node_modules/bootstrap/dist/fonts/* "$SITE/fonts/"
    dotnet build "$SITE/Evtetor.csproj" -nologo -v q
}

wait_for() { # wait_for SECONDS COMMAND...
    local limit=$1; shift
    for _ in $(seq "$limit"); do "$@" >/dev/null 2>&1 && return 0; sleep 1; done
    echo "timed out waiting for: $*" >&2; return 1
}

start_all() { # start_all fresh|keep
    mkdir -p "$RUN"
    if [ "$1" = fresh ]; then rm -rf "$RUN/db" "$SMS_LOG" "$SITE/App_Data/Instamojo"; fi
    if [ ! -d "$RUN/db/mysql" ]; then
        mariadb-install-db --datadir="$RUN/db" --user=root --auth-root-authentication-method=normal >"$RUN/db-install.log" 2>&1
    fi
    mariadbd --datadir="$RUN/db" --socket="$RUN/mysqld.sock" --port=$DB_PORT --bind-address=127.0.0.1 \
        --user=root --skip-name-resolve --old-mode=NO_NULL_COLLATION_IDS --note-verbosity= \
        --pid-file="$RUN/mysqld.pid" --log-error="$RUN/mysqld.log" &
    echo $! >"$RUN/pids"
    wait_for 60 mariadb --socket="$RUN/mysqld.sock" -uroot -e "select 1"
    mariadb --socket="$RUN/mysqld.sock" -uroot -e "CREATE USER IF NOT EXISTS 'evtetor'@'127.0.0.1' IDENTIFIED BY 'evtetor'; GRANT ALL ON *.* TO 'evtetor'@'127.0.0.1';"

    python3 "$ROOT/stubs/gateway.py" $GATEWAY_PORT >"$RUN/gateway.log" 2>&1 &
    echo $! >>"$RUN/pids"

    fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FASTCGI_PORT >"$RUN/fastcgi.log" 2>&1 &
    echo $! >>"$RUN/pids"

    mkdir -p "$RUN/nginx"
    cat >"$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 256; }
http {
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $RUN/nginx/body;
    fastcgi_temp_path $RUN/nginx/fastcgi;
    proxy_temp_path $RUN/nginx/proxy;
    uwsgi_temp_path $RUN/nginx/uwsgi;
    scgi_temp_path $RUN/nginx/scgi;
    server {
        listen 127.0.0.1:$SITE_PORT;
        root $SITE;
        location / {
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_read_timeout 300;
        }
    }
}
CONF
    nginx -c "$RUN/nginx.conf" &
    echo $! >>"$RUN/pids"
    wait_for 300 curl -sf -o /dev/null "http://127.0.0.1:$SITE_PORT/"
}

stop_all() {
    [ -f "$RUN/pids" ] || return 0
    for pid in $(tac "$RUN/pids"); do kill "$pid" 2>/dev/null || true; done
    for pid in $(cat "$RUN/pids"); do wait "$pid" 2>/dev/null || true; done
    rm -f "$RUN/pids"
}
