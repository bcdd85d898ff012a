/*
 * Parses a JSON device message into a DataMockAndroidForGooglePlay object and turns it into
 * DatosGPS through ControlHorseData. Messages with no object, or without Lat or Lng, are rejected
 * with an exception. When the IMEI is not found by the web service, the sender is first added as a
 * possible new user, and a notification mail is sent only if that succeeds. Errors in the checks
 * and conversion are logged before being rethrown.
 */
using System;
using System.Linq;
using RalleTia.ar.com.jalnedor;
using ProtocoloNameSpace;
using System.Timers;
using RalleTia.DataMocks;
using Newtonsoft.Json;

namespace RalleTia.Protocols
{
    public class Protocol_AndroidForGooglePlayGps : IProtocol
    {
        public DatosGPS ObtenerDatosDelDispositivo(string strMensajeDelDispositivo)
        {
            DatosGPS DatosGps = new DatosGPS();
            ControlHorseData controlHd = new ControlHorseData();
            DataMockAndroidForGooglePlay DataMockObject = new DataMockAndroidForGooglePlay();
            try
            {
                DataMockObject = JsonConvert.DeserializeObject<DataMockAndroidForGooglePlay>(strMensajeDelDispositivo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            try
            {
                // A null object or a missing coordinate reaches the throw below, so the catch logs
                // it as an Android data error and rethrows it.
                if ((DataMockObject != null) && (DataMockObject.Lat != null) && (DataMockObject.Lng != null))
                {
                    //verificar si el IMEI esta en BD - Existe?
                    JalnedorWebService hts = new JalnedorWebService();
                    if(hts.ExisteImei(DataMockObject.IMEI))
                    {
                    DatosGps = controlHd.obtenerDatosGPSAndroidGooglePlay(DataMockObject);
                    }
                    else
                    {
                        // Only the first three slots are filled (host, port, sender address); the
                        // other two stay null.
                        String[] SmtpServer = new String[5];

                        // If this returns false, nothing is built or mailed, and the empty
                        // DatosGPS created at the top is returned.
                        if (controlHd.boAgregarPosibleUsuarioNuevo(DataMockObject.User, DataMockObject.Pass, DataMockObject.Mail, DataMockObject.IMEI))
                        {
                            CLogger.Append("Nuevo Usuario en el Sistema: User: " + DataMockObject.User + " - Mail: " + DataMockObject.Mail, CLogger.INFO);
                            // The GPS data is built before the mail is sent, so a failure in this
                            // call skips the notification.
                            DatosGps = controlHd.obtenerDatosGPSAndroidGooglePlay(DataMockObject);  
                            SmtpServer[0] = "mail.tracking-server.example";
                            SmtpServer[1] = "25";
                            SmtpServer[2] = "activaruser@tracking-server.example";

                            string sbody = "Nuevo Usuario Google Play en el sistema. Usuario: " + DataMockObject.User + " - IMEI: " + DataMockObject.IMEI + " - MAIL: " + DataMockObject.Mail;

                            HTMailSenderNamespace.SimpleAsynchronousExample.MailActivarUsuario(SmtpServer, "Nuevo ususario GPlay", "activaruser@tracking-server.example", sbody);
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
            // lo hago retornar un objeto del tipo DatosGPS 
            return DatosGps;
        }
    }
}
