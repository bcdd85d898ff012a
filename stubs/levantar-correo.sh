#!/bin/bash
# Starts the stand-ins for the mail servers that the code names (they can't be had here):
# SMTP (smtp.py) on 127.0.0.1:25 and on 127.0.0.1:587 with STARTTLS, and dovecot as the IMAP
# server on 127.0.0.1:993 over SSL, with the account that COblaTec names and its WEBS folder.
# The host names resolve to 127.0.0.1 through /etc/hosts, and the certificate for smtp.gmail.com
# and imap.gmail.com joins the machine's trusted ones (Mono's too, through cert-sync).
# Mails received land in $STUBS_CORREO/maildir (by default /tmp/stubs-correo/maildir).
set -euo pipefail
DIR=${STUBS_CORREO:-/tmp/stubs-correo}
AQUI=$(cd "$(dirname "$0")" && pwd)
CUENTA='newusers@mailbox.example'
mkdir -p "$DIR/maildir/"{cur,new,tmp}

for HOST in mail.alertserver.example smtp.gmail.com imap.gmail.com mail.jalnedor.com.ar \
            mail.company.example mail.tracking-server.example mail.tracker.example; do
    grep -qE "[[:space:]]$HOST([[:space:]]|\$)" /etc/hosts || echo "127.0.0.1 $HOST" >> /etc/hosts
done

if [ ! -f "$DIR/cert.pem" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=smtp.gmail.com \
        -addext 'subjectAltName=DNS:smtp.gmail.com,DNS:imap.gmail.com' \
        -keyout "$DIR/clave.pem" -out "$DIR/cert.pem" 2>/dev/null
fi
if ! cmp -s "$DIR/cert.pem" /usr/local/share/ca-certificates/stubs-correo.crt; then
    cp "$DIR/cert.pem" /usr/local/share/ca-certificates/stubs-correo.crt
    update-ca-certificates >/dev/null
    cert-sync /etc/ssl/certs/ca-certificates.crt >/dev/null
fi

pkill -f "$AQUI/smtp.py" || true
nohup /usr/bin/python3 "$AQUI/smtp.py" "$DIR/maildir" "$DIR/cert.pem" "$DIR/clave.pem" > "$DIR/smtp.log" 2>&1 &

mkdir -p "$DIR/imap/$CUENTA/Maildir/.WEBS/"{cur,new,tmp}
chown -R mail:mail "$DIR/imap"
echo "$CUENTA:{PLAIN}<MAIL_PASSWORD>" > "$DIR/usuarios"
cat > "$DIR/dovecot.conf" <<CONF
protocols = imap
listen = 127.0.0.1
base_dir = $DIR/dovecot
log_path = $DIR/dovecot.log
ssl = required
ssl_cert = <$DIR/cert.pem
ssl_key = <$DIR/clave.pem
auth_mechanisms = plain login
passdb {
  driver = passwd-file
  args = scheme=PLAIN $DIR/usuarios
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$DIR/imap/%u
}
first_valid_uid = 8
mail_location = maildir:~/Maildir
service imap-login {
  inet_listener imap {
    port = 0
  }
  inet_listener imaps {
    port = 993
    ssl = yes
  }
}
CONF
doveadm -c "$DIR/dovecot.conf" stop 2>/dev/null || true
dovecot -c "$DIR/dovecot.conf"

for PUERTO in 25 587 993; do
    for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$PUERTO) 2>/dev/null && break; sleep 0.2; done
done
