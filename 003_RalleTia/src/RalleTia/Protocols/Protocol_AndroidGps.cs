/*
 * Turns a JSON message from an Android device into a DatosGPS value, or forwards it elsewhere. The
 * message is deserialized into DataMockAndroidGps and must carry both Lat and Lng. If controlHorse
 * recognises the mail as belonging to an external platform, the data is forwarded there and null
 * is returned. Otherwise, a known IMEI yields DatosGPS straight away. An unknown IMEI triggers a
 * first-time activation attempt, followed by a notification mail whether or not activation
 * succeeds. Exceptions raised inside the try block are logged and rethrown, while Parse is not
 * supported.
 */
using System;
using System.Linq;
using RalleTia.DataMocks;
using RalleTia.ar.com.jalnedor;
using ProtocoloNameSpace;
using HTMailSenderNamespace;
using Newtonsoft.Json;


namespace RalleTia.Protocols
{
    public class Protocol_AndroidGps : IProtocol
    {
        public DatosGPS ObtenerDatosDelDispositivo(string strMensajeDelDispositivo)
        {
            DatosGPS datos = null;
            ControlHorseData controlHorse = new ControlHorseData();
            DataMockAndroidGps dataMockGps = new DataMockAndroidGps();
            // Only slots 0 to 2 are filled, with the same values in both mail branches, before the
            // array is passed to MailActivarUsuario.
            string[] aDatosExchange = new string[5];

           
            // Deserialization sits outside the try block, so JSON errors reach the caller without
            // the log entry written in the catch below.
            dataMockGps = JsonConvert.DeserializeObject<DataMockAndroidGps>(strMensajeDelDispositivo); 
             
            

            try
            {
                // Missing coordinates fall through to the else branch, which throws "Datos Android
                // Vacios" and is then logged and rethrown like any other failure.
                if((dataMockGps!=null)&&
                    (dataMockGps.Lat!=null)&&
                    (dataMockGps.Lng!=null))
                {

                    string strMailBody;

                    JalnedorWebService HTWebService = new JalnedorWebService();

                    DatosPlataformaExt datExterno = new DatosPlataformaExt();

                    // The assignment happens inside the condition, so the instance created above
                    // is replaced by whatever IsUsuarioPropio returns, and a non-null result means
                    // this user is handled by another platform.
                    if ((datExterno = controlHorse.IsUsuarioPropio(dataMockGps.Mail)) != null)
                    {
                        if (controlHorse.EnviarDatosPlataformaExterna(datExterno, dataMockGps))
                        {
                            // Callers receive null on this path even though forwarding succeeded,
                            // so null alone does not signal an error.
                            return null;

                        }else
                        {
                            // This exception is caught by the outer catch in this same method,
                            // which logs it and rethrows it to the caller.
                            throw new Exception("ERROR ***"+ "Usuario De otra Plataforma," +
                                               " FALLO ENVIO DE DATOS");

                        }
                           
                    }


                    //Antes de tomar cualquier acción, primero hay que registrar al dispositivo
                    if (HTWebService.ExisteImei(dataMockGps.IMEI))
                    {
                        
                        // A registered IMEI skips activation entirely, and the mail is not checked
                        // here.
                        datos = controlHorse.ObtenerDatosGpsAndroid(dataMockGps);

                    }
                    else 
                    {

                        // When activation of the mail and IMEI pair succeeds, data is produced on
                        // this very first message rather than on a later one.
                        if (HTWebService.ActivarUsuarioPorPrimeraVez(dataMockGps.Mail, dataMockGps.IMEI))
                        {
                            CLogger.Append("ACTIVAR USUARIO EXISTENTE" +
                                                                    " POR PRIMERA VEZ - DEBUG ", CLogger.INFO);
                            datos = controlHorse.ObtenerDatosGpsAndroid(dataMockGps);
                            
                            aDatosExchange[0] = "mail.company.example";
                            aDatosExchange[1] = "25";
                            aDatosExchange[2] = "activaruser@company.example";
                          
                            
                             strMailBody = "Se Activo el usuario: " + 
                                                                       "\n IMEI: " + dataMockGps.IMEI +
                                                                       "- MAIL: " + dataMockGps.Mail +
                                                                        "muy correctamente.";
                            // A mail failure is only logged, so the activated user's datos is
                            // still returned.
                            try
                            {
                                HTMailSenderNamespace.SimpleAsynchronousExample.MailActivarUsuario(
                                                                                      aDatosExchange,
                                                                                      "Se activo Usuario",
                                                                                      "activaruser@company.example",
                                                                                       strMailBody
                                                                                       );

                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("ERROR No se pudo enviar mail Primera Vez: " + ex.Message, CLogger.ERROR);
                            }


                        }
                        else
                        {

                            // On this branch datos stays null, so the method returns null after
                            // sending both mails.
                            CLogger.Append("NO EXISTE NI USUARIO NI IMEI - DEBUG ", CLogger.INFO);

                            aDatosExchange[0] = "mail.company.example";
                            aDatosExchange[1] = "25";
                            aDatosExchange[2] = "activaruser@company.example";

                            strMailBody = "El usuario IMEI: " + dataMockGps.IMEI +
                                                                                    "- MAIL: " + dataMockGps.Mail +
                                                                                    "- no esta activo, " +
                                                                                    "\n Gracias - " +
                                                                                    "\n activaruser@company.example ";
                            try
                            {
                                HTMailSenderNamespace.SimpleAsynchronousExample.MailActivarUsuario(
                                                                                     aDatosExchange,
                                                                                     "Activar Usuario",
                                                                                     "activaruser@company.example",
                                                                                      strMailBody
                                                                                      );
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("ERROR No se pudo enviar mail: " + ex.Message, CLogger.ERROR);

                            }

                            // This call sits outside the try block above, so an exception from it
                            // reaches the outer catch and is rethrown.
                            controlHorse.sendMailDatosdeUsuarioNuevo(dataMockGps.Mail);
                        }
                    }
                }//datos vacios
                else
                    throw new Exception("Datos Android Vacios");
            }
            catch (Exception e)
            {
                CLogger.Append("ERROR Obteniendo DatosGPS Android: " + e.Message, CLogger.ERROR);
                // Rethrowing after logging means the caller sees every failure raised inside the
                // try block, including the empty-data case.
                throw e;
            }

            // The result is null when the user could not be activated, and non-null only from the
            // two ObtenerDatosGpsAndroid calls.
            return datos;
        }

        /// <summary>
        /// This implementation of the IProtocol member throws NotSupportedException on every call,
        /// so callers must use ObtenerDatosDelDispositivo instead.
        /// </summary>
        public DatosGPS Parse(DataMockMgr mockObject)
        {
            throw new NotSupportedException();
        }
    }
}
