#!/bin/sh
# Starts (start) or stops (stop) the local mail servers that LanriLor's tests and tries use, on
# 127.0.0.1 under $MAIL_DIR (default /tmp/lanrilor-mail): dovecot serves POP3 on $POP3_PORT
# (1110) and aiosmtpd takes SMTP on $SMTP_PORT (2525) into user1's Maildir, and on the next port
# into user2's. Both users have the password "pass".
D=${MAIL_DIR:-/tmp/lanrilor-mail}
POP3_PORT=${POP3_PORT:-1110}
SMTP_PORT=${SMTP_PORT:-2525}
USERS="user1 user2"

stop() {
    pkill -f "dovecot -c $D/dovecot.conf"
    pkill -f "aiosmtpd -n -l 127.0.0.1:"
    for i in $(seq 50); do
        pgrep -f "dovecot -c $D/dovecot.conf|aiosmtpd -n -l 127.0.0.1:" > /dev/null || return 0
        sleep 0.2
    done
}

case "$1" in
start)
    stop
    rm -rf "$D"
    mkdir -p "$D/run"
    for u in $USERS; do
        mkdir -p "$D/$u/cur" "$D/$u/new" "$D/$u/tmp"
        echo "$u:{PLAIN}pass" >> "$D/passwd"
    done
    chown -R mail:mail $(for u in $USERS; do echo "$D/$u"; done)
    cat > "$D/dovecot.conf" <<EOF
protocols = pop3
listen = 127.0.0.1
base_dir = $D/run
state_dir = $D/run
log_path = $D/dovecot.log
ssl = no
disable_plaintext_auth = no
first_valid_uid = 1
mail_location = maildir:$D/%u
pop3_uidl_format = %08Xu%08Xv
passdb {
  driver = passwd-file
  args = scheme=PLAIN $D/passwd
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$D/%u
}
service pop3-login {
  inet_listener pop3 {
    address = 127.0.0.1
    port = $POP3_PORT
  }
}
EOF
    dovecot -c "$D/dovecot.conf" || exit 1
    port=$SMTP_PORT
    for u in $USERS; do
        runuser -u mail -- /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:$port -c aiosmtpd.handlers.Mailbox "$D/$u" > "$D/smtp-$u.log" 2>&1 &
        port=$((port + 1))
    done
    for i in $(seq 50); do
        python3 -c "import socket; [socket.create_connection(('127.0.0.1', p)).close() for p in ($POP3_PORT, $SMTP_PORT, $SMTP_PORT + 1)]" 2>/dev/null && exit 0
        sleep 0.2
    done
    echo "mail servers did not start; see $D" >&2
    exit 1
    ;;
stop)
    stop
    ;;
*)
    echo "usage: $0 start|stop" >&2
    exit 2
    ;;
esac
