/*
 * Converts a JSON position report from a store-installed Android app into a DatosGPS. A known IMEI
 * is converted directly. An unknown IMEI is offered to ControlHorseData as a possible new user
 * with the supplied user, password, mail and IMEI. When that is accepted, the report is converted
 * and a notification mail is sent. Errors after deserialization are logged and rethrown.
 */
using System;
using System.Linq;
using ProtocoloNameSpace;
using RalleTia.ar.com.jalnedor;
using System.Web.Services;
using System.Net.Mail;
using RalleTia.ar.com.evvaria.www;
using ElvaRiaNamespace;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace RalleTia
{
    public class DatosDispositivoGPSANDROIDGOOGLEPLAY : IProtocol
    {

        public RalleTia.ar.com.jalnedor.DatosGPS obtenerDatosDelDispositivo(string strMensajeDelDispositivo)
        {
            // Starts as an empty DatosGPS rather than null. An unknown IMEI that
            // boAgregarPosibleUsuarioNuevo rejects therefore returns this empty object, not null.
            DatosGPS oDatosGPS = new DatosGPS();
            ControlHorseData oControlHorseData = new ControlHorseData();
            MoldeJsonGPSAndroidGOOGLEPLAY oMoldeJsonGPS = new MoldeJsonGPSAndroidGOOGLEPLAY();

            try
            {
                oMoldeJsonGPS = JsonConvert.DeserializeObject<MoldeJsonGPSAndroidGOOGLEPLAY>(strMensajeDelDispositivo);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            try
            {
                // Only Lat and Lng are required. IMEI, User, Pass and Mail may still be null when
                // passed on below.
                if (oMoldeJsonGPS != null && oMoldeJsonGPS.Lat != null && oMoldeJsonGPS.Lng != null)
                {
                    JalnedorWebService WebservJalnedor = new JalnedorWebService();
                    if (WebservJalnedor.ExisteImei(oMoldeJsonGPS.IMEI))
                    {
                        oDatosGPS = oControlHorseData.obtenerDatosGPSAndroidGooglePlay(oMoldeJsonGPS);
                    }
                    else
                    {
                        string[] oMailData = new string[5];

                        if (oControlHorseData.boAgregarPosibleUsuarioNuevo(oMoldeJsonGPS.User, oMoldeJsonGPS.Pass, oMoldeJsonGPS.Mail, oMoldeJsonGPS.IMEI))
                        {
                            CLogger.Append("Nuevo Usuario en el Sistema: User: " + oMoldeJsonGPS.User + " - Mail: " + oMoldeJsonGPS.Mail, CLogger.INFO);
                            oDatosGPS = oControlHorseData.obtenerDatosGPSAndroidGooglePlay(oMoldeJsonGPS);
                            oMailData[0] = "mail.jalnedor.com.ar";
                            oMailData[1] = "25";
                            oMailData[2] = "activaruser@jalnedor.com.ar";

                            string strcuerpoMensaje = "Nuevo Usuario Google Play en el sistema. Usuario: " + oMoldeJsonGPS.User + " - IMEI: " + oMoldeJsonGPS.IMEI + " - MAIL: " + oMoldeJsonGPS.Mail;

                            // Unlike the Android and Nokia handlers, this send has no try of its
                            // own. A mail failure reaches the outer catch and is rethrown, even
                            // though the user was already added and the data converted.
                            SimpleAsynchronousExample.MailActivarUsuario(oMailData, "Nuevo ususario GPlay", "activaruser@jalnedor.com.ar", strcuerpoMensaje);
                        }


                    }
                }
                else
                {
                    throw new Exception("Datos Android Vacios");
                }
            }
            catch (Exception ex)
            {
                CLogger.Append("ERROR Obteniendo DatosGPS Android: " + ex.Message, CLogger.ERROR);
                throw ex;
            }

            return oDatosGPS;
        }
    }
}
