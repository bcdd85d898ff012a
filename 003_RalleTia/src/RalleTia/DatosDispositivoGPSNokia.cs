/*
 * Converts a JSON position report from a Nokia device into a DatosGPS, using the Android JSON
 * shape and conversion but without the external-platform forwarding step. A known IMEI is
 * converted directly. An unknown IMEI is either activated for the supplied mail, giving converted
 * data and a notification mail, or reported by mail as inactive, giving null. Mail send failures
 * are only logged, while other errors after deserialization are logged and rethrown.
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
    public class DatosDispositivoGPSNokia : IProtocol
    {

        public RalleTia.ar.com.jalnedor.DatosGPS obtenerDatosDelDispositivo(string strMensajeDelDispositivo)
        {
            // Null stays the result on the inactive-user path, which never assigns it.
            DatosGPS oDatosGPS = null;
            ControlHorseData oControlHorseData = new ControlHorseData();
            MoldeJsonGPSAndroid oMoldeJsonGPS = new MoldeJsonGPSAndroid();

            try
            {
                // A JSON parse error leaves through the bare rethrow below, so it is never logged
                // as a Nokia error.
                oMoldeJsonGPS = JsonConvert.DeserializeObject<MoldeJsonGPSAndroid>(strMensajeDelDispositivo);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            try
            {
                // Only Lat and Lng are checked. A missing IMEI or Mail still goes to the lookups
                // as null.
                if (oMoldeJsonGPS != null && oMoldeJsonGPS.Lat != null && oMoldeJsonGPS.Lng != null)
                {
                    JalnedorWebService WebservJalnedor = new JalnedorWebService();
                    if (WebservJalnedor.ExisteImei(oMoldeJsonGPS.IMEI))
                    {
                        oDatosGPS = oControlHorseData.obtenerDatosGPSAndroid(oMoldeJsonGPS);
                    }
                    else
                    {
                        string[] oMailData = new string[5];
                        // A true result for this mail and IMEI pair lets the report through as if
                        // the IMEI were known. A false result falls to the inactive-user notice.
                        if (WebservJalnedor.ActivarUsuarioPorPrimeraVez(oMoldeJsonGPS.Mail, oMoldeJsonGPS.IMEI))
                        {
                            CLogger.Append("ACTIVAR USUARIO EXISTENTE POR PRIMERA VEZ - DEBUG ", CLogger.INFO);

                            oDatosGPS = oControlHorseData.obtenerDatosGPSAndroid(oMoldeJsonGPS);

                            // Three of the five slots are set. The last two are passed to the mail
                            // helper as null.
                            oMailData[0] = "mail.jalnedor.com.ar";
                            oMailData[1] = "25";
                            oMailData[2] = "activaruser@jalnedor.com.ar";

                            #region cuerpo del mensaje
                            string strcuerpoMensaje = "Se Activo el usuario: \n IMEI: " + oMoldeJsonGPS.IMEI + "- MAIL: " + oMoldeJsonGPS.Mail + "muy correctamente.";
                            #endregion
                            try
                            {
                                SimpleAsynchronousExample.MailActivarUsuario(oMailData, "Se activo usuario", "activaruser@jalnedor.com.ar", strcuerpoMensaje);
                            }
                            catch (Exception e)
                            {
                                CLogger.Append("ERROR No se pudo enviar mail: " + e.Message, CLogger.ERROR);
                            }
                        }
                        else
                        {
                            CLogger.Append("NO EXISTE NI USUARIO NI IMEI - DEBUG ", CLogger.INFO);


                            oMailData[0] = "mail.jalnedor.com.ar";
                            oMailData[1] = "25";
                            oMailData[2] = "activaruser@jalnedor.com.ar";

                            #region cuerpo del mensaje
                            string strcuerpoMensaje = "El usuario IMEI: " + oMoldeJsonGPS.IMEI + "- MAIL: " + oMoldeJsonGPS.Mail + "- no esta activo, \n Gracias - \n activaruser@jalnedor.com.ar ";
                            #endregion
                            // The notice mail may fail without changing the result. The
                            // sendMailDatosdeUsuarioNuevo call that follows is outside this try,
                            // so its failure is logged by the outer catch and rethrown.
                            try
                            {
                                SimpleAsynchronousExample.MailActivarUsuario(oMailData, "Activar usuario", "activaruser@jalnedor.com.ar", strcuerpoMensaje);
                            }
                            catch (Exception e)
                            {
                                CLogger.Append("ERROR No se pudo enviar mail: " + e.Message, CLogger.ERROR);
                            }

                            oControlHorseData.sendMailDatosdeUsuarioNuevo(oMoldeJsonGPS.Mail);
                        }
                    }
                }
                else
                {
                    throw new Exception("Datos Nokia Vacios");
                }
            }
            catch (Exception ex)
            {
                CLogger.Append("ERROR Obteniendo DatosGPS Nokia: " + ex.Message, CLogger.ERROR);
                throw ex;
            }

            return oDatosGPS;
        }
    }
}
