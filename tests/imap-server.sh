#!/bin/bash
# A private IMAP server for the IMAP / Gmail migration (GMailMigration): Debian's Dovecot (dovecot-imapd) with its
# own configuration in a folder of its own, listening on 127.0.0.1 only, plain login without TLS, one user.
#
#   tests/imap-server.sh start [DIR] [PORT]   start it (defaults: /tmp/renberel-imap, 10143) and print how to log in
#   tests/imap-server.sh list  [DIR]          list the user's folders and how many messages each holds (doveadm)
#   tests/imap-server.sh stop  [DIR]          stop it
#
# The user is IMAP_USER / IMAP_PASSWORD (defaults tester@example.com / secret). The tests in
# ImapMigrationTests.cs run "start" and "stop" themselves, on a port they pick.
set -e

ACTION="${1:-start}"
DIR="${2:-/tmp/renberel-imap}"
PORT="${3:-10143}"
IMAP_USER="${IMAP_USER:-tester@example.com}"
IMAP_PASSWORD="${IMAP_PASSWORD:-secret}"
CONF="$DIR/dovecot.conf"

case "$ACTION" in
start)
    command -v dovecot >/dev/null || { echo "dovecot is not installed (Debian package dovecot-imapd)" >&2; exit 1; }
    if [ -f "$DIR/run/master.pid" ] && kill -0 "$(cat "$DIR/run/master.pid")" 2>/dev/null; then
        echo "already running in $DIR" >&2
        exit 1
    fi
    DIR="$(mkdir -p "$DIR" && cd "$DIR" && pwd)"
    CONF="$DIR/dovecot.conf"
    rm -rf "$DIR/run"
    mkdir -p "$DIR/run" "$DIR/home"
    if [ "$(id -u)" = 0 ]; then
        # As root: Dovecot's own service users, the mail stored as nobody.
        INTERNAL_USER=dovecot
        LOGIN_USER=dovenull
        MAIL_UID="$(id -u nobody)"
        MAIL_GID="$(id -g nobody)"
    else
        INTERNAL_USER="$(id -un)"
        LOGIN_USER="$(id -un)"
        MAIL_UID="$(id -u)"
        MAIL_GID="$(id -g)"
    fi
    mkdir -p "$DIR/home/user"
    chown "$MAIL_UID:$MAIL_GID" "$DIR/home/user"
    echo "$IMAP_USER:{PLAIN}$IMAP_PASSWORD:$MAIL_UID:$MAIL_GID::$DIR/home/user" > "$DIR/users"
    chmod 644 "$DIR/users"
    cat > "$CONF" <<CONF
instance_name = renberel-imap-$PORT
protocols = imap
listen = 127.0.0.1
base_dir = $DIR/run
log_path = $DIR/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
auth_verbose = yes
default_internal_user = $INTERNAL_USER
default_login_user = $LOGIN_USER
first_valid_uid = 1
mail_location = maildir:~/Maildir
namespace inbox {
  inbox = yes
  separator = /
}
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u $DIR/users
}
userdb {
  driver = passwd-file
  args = username_format=%u $DIR/users
}
service imap-login {
  inet_listener imap {
    address = 127.0.0.1
    port = $PORT
  }
  inet_listener imaps {
    port = 0
  }
}
CONF
    dovecot -c "$CONF" </dev/null >"$DIR/dovecot.start.log" 2>&1 || { cat "$DIR/dovecot.start.log" >&2; exit 1; }
    # Wait until it answers on the port.
    for i in $(seq 1 50); do
        if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then
            echo "IMAP server on 127.0.0.1:$PORT (no TLS), user $IMAP_USER, password $IMAP_PASSWORD, folder $DIR"
            exit 0
        fi
        sleep 0.1
    done
    echo "dovecot did not start; see $DIR/dovecot.log" >&2
    exit 1
    ;;
list)
    USER_NAME="$(cut -d: -f1 "$DIR/users")"
    doveadm -c "$CONF" mailbox list -u "$USER_NAME" | while IFS= read -r box; do
        doveadm -c "$CONF" mailbox status -u "$USER_NAME" messages "$box"
    done
    ;;
stop)
    if [ -f "$CONF" ]; then
        doveadm -c "$CONF" stop 2>/dev/null || true
    fi
    ;;
*)
    echo "usage: $0 start|list|stop [DIR] [PORT]" >&2
    exit 2
    ;;
esac
