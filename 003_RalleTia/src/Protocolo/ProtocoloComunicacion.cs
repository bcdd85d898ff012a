using Newtonsoft.Json.Linq;
using RalleTia;
using RalleTia.ar.com.jalnedor;
using RalleTia.Protocols;

namespace ProtocoloNameSpace
{
    public interface IProtocol
    {
        DatosGPS ObtenerDatosDelDispositivo(string strMensajeDelDispositivo);
    }

    public class ProtocoloComunicacion
    {
        /// <summary>
        /// Elige el manejador del dispositivo: un reporte +CENG: va a DatosDispositivoGSM; un objeto
        /// JSON va por su "Id" (IPHONE, NOKIA) o, si trae "User", a la app de Google Play, y si no a
        /// la app Android; cualquier otro mensaje es un reporte satelital.
        /// </summary>
        public IProtocol ObtenerProtocolo(string strMensaje)
        {
            if (strMensaje.Contains("+CENG:"))
            {
                return new DatosDispositivoGSM();
            }
            if (!strMensaje.TrimStart().StartsWith("{"))
            {
                return new DatosDispositivoGPS();
            }
            JObject objJson = JObject.Parse(strMensaje);
            switch ((string)objJson["Id"])
            {
                case "IPHONE":
                    return new Protocol_IPhoneGps();
                case "NOKIA":
                    return new Protocol_NokiaGps();
                default:
                    if (objJson["User"] != null)
                    {
                        return new Protocol_AndroidForGooglePlayGps();
                    }
                    return new Protocol_AndroidGps();
            }
        }
    }

    public class CHTSwitchProtocol
    {
        public void LevantarServicio()
        {
            CLogger.Append(" Servicio de protocolo de dispositivos levantado", CLogger.COMM);
        }
    }
}
