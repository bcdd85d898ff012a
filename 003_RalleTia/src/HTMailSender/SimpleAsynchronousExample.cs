using System.Configuration;
using System.Net;
using System.Net.Mail;

namespace HTMailSenderNamespace
{
    /// <summary>
    /// Envio de mails. En cada cfg, [0] es el servidor, [1] el puerto y [2] el destinatario. Cada
    /// metodo vuelve recien cuando el mail fue enviado, y lanza la excepcion cuando no lo fue.
    /// </summary>
    public static class SimpleAsynchronousExample
    {
        public static void MailAlerta(string[] cfg)
        {
            Enviar(cfg, new MailMessage(ConfigurationManager.AppSettings["mailUser"], cfg[2], "Alerta", "Se ha registrado una nueva alerta."), false);
        }

        public static void MailActivarUsuario(string[] cfg, string strAsunto, string strDe, string strCuerpo)
        {
            Enviar(cfg, new MailMessage(strDe, cfg[2], strAsunto, strCuerpo), false);
        }

        /// <summary>
        /// Mail HTML por STARTTLS, con el usuario y la clave de appSettings mailUser y mailPassword.
        /// </summary>
        public static void MailGmailHTML(string[] cfg, string strAsunto, string strDe, string strCuerpoHtml)
        {
            MailMessage objMail = new MailMessage(strDe, cfg[2], strAsunto, strCuerpoHtml);
            objMail.IsBodyHtml = true;
            Enviar(cfg, objMail, true);
        }

        private static void Enviar(string[] cfg, MailMessage objMail, bool boTls)
        {
            using (objMail)
            using (SmtpClient objSmtp = new SmtpClient(cfg[0], int.Parse(cfg[1])))
            {
                if (boTls)
                {
                    objSmtp.EnableSsl = true;
                    objSmtp.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["mailUser"], ConfigurationManager.AppSettings["mailPassword"]);
                }
                objSmtp.Send(objMail);
            }
        }
    }
}
