# Stand-in for the SMTP servers that the code names (they can't be had here): aiosmtpd on
# 127.0.0.1:25 (plain) and 127.0.0.1:587 (STARTTLS, any login accepted), keeping every mail it
# receives in a maildir.  Usage: python3 smtp.py <maildir> <cert.pem> <key.pem>
import ssl
import sys
import threading

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

carpeta, certificado, clave = sys.argv[1:4]
contexto = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
contexto.load_cert_chain(certificado, clave)
# Mono's System.Net.Mail offers STARTTLS only as TLS 1.0, refused at OpenSSL's default level.
contexto.minimum_version = ssl.TLSVersion.TLSv1
contexto.set_ciphers('DEFAULT:@SECLEVEL=0')


def aceptar_login(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True)


manejador = Mailbox(carpeta)
Controller(manejador, hostname='127.0.0.1', port=25).start()
Controller(manejador, hostname='127.0.0.1', port=587, tls_context=contexto, require_starttls=True,
           authenticator=aceptar_login, auth_require_tls=True).start()
threading.Event().wait()
