using System.Net;

namespace HTSwitchFlyersNameSpace
{
    public class Flyers
    {
        /// <summary>
        /// Cuerpo HTML del mail de usuario nuevo: su usuario (el mail) y su contraseña.
        /// </summary>
        public string strArmarFlyerDatosUsuarioyPago(string strMail, string strPassword)
        {
            return "<html><body><h2>Datos de su usuario</h2>" +
                   "<p>Usuario: " + WebUtility.HtmlEncode(strMail) + "</p>" +
                   "<p>Contrase&ntilde;a: " + WebUtility.HtmlEncode(strPassword) + "</p></body></html>";
        }
    }
}
