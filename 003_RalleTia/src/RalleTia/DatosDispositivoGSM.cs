/*
 * Accepts a comma-separated GSM cell report only if it contains all three markers "+CENG: 0",
 * "+CENG: 1" and "+CENG: 2". The split fields then go to ControlHorseData for conversion. Any
 * other message throws instead of returning null.
 */
using System;
using System.Linq;
using ProtocoloNameSpace;
using RalleTia.ar.com.jalnedor;
using System.Web.Services;
using System.Net.Mail;
using HTMailSenderNamespace;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace RalleTia
{
    public class DatosDispositivoGSM : IProtocol
    {

        public RalleTia.ar.com.jalnedor.DatosGPS ObtenerDatosDelDispositivo(string strMensajeDelDispositivo)
        {
            DatosGPS oDatosGPS = new DatosGPS();
            ControlHorseData oControlHorseData = new ControlHorseData();
            string[] mensajeDividido = strMensajeDelDispositivo.Split(',');
            if (strMensajeDelDispositivo.Contains("+CENG: 0") && strMensajeDelDispositivo.Contains("+CENG: 1") && strMensajeDelDispositivo.Contains("+CENG: 2"))
            {
                // Field 0 is used as the IMEI for logging only. The whole split array, not the raw
                // string, is passed to obtenerDatosGSM.
                CLogger.Append("Mensaje Valido - IMEI: " + mensajeDividido[0], CLogger.INFO);
                oDatosGPS = oControlHorseData.obtenerDatosGSM(mensajeDividido);

            }
            else
            {
                throw new Exception("Error: Coordenadas GSM no válidas *********** ") ;

            }

            return oDatosGPS;
        }
    }
}
