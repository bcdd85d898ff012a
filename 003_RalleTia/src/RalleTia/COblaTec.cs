/*
 * Runs a TCP service that accepts device connections, reads one message from each, picks a
 * protocol handler from the message text, extracts GPS data and passes it to a web service for
 * storage. Three optional background threads run beside it: an hourly pass that clears trace data
 * and sends alerts, a daily trace cleanup, and a mailbox check every three minutes. Each launch
 * method starts a dedicated thread, and each stop method clears that thread's flag and joins it.
 * The loops sleep in one-second steps, so a cleared flag is seen within about a second. The flags
 * are set true by the thread bodies themselves, so a stop call acts only once its loop has
 * started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using RalleTia.ar.com.jalnedor;
using ProtocoloNameSpace;

namespace RalleTia
{
    public class COblaTec
    {
        /// <summary>
        /// Created by RunServer on the server thread; StopServer stops it so that the accept loop
        /// ends.
        /// </summary>
        private TcpListener listener;
        private Thread mainThread;
        private Thread mantenimientoThread;
        private Thread mantenimientoThreadDiario;
        private Thread ThreadControldeNuevosUsuarios;
        /// <summary>
        /// These three defaults stay in effect when the matching setting is absent, and Init
        /// reassigns them when a setting fails to parse.
        /// </summary>
        private int nListenTcpPort = 5123;
        private IPAddress IpAddressServer = IPAddress.Parse("127.0.0.1");
        /// <summary>
        /// In seconds; RunServer multiplies it by 1000 for each client's send and receive timeouts.
        /// </summary>
        private int nTimeoutCommSec = 30;
        /// <summary>
        /// Set true by RunServer only after the listener has started; cleared by StopServer to end
        /// the accept loop.
        /// </summary>
        private bool bIsListening;
        /// <summary>
        /// Each flag is set true at the start of its loop method and cleared by the matching stop
        /// method; the loop tests it after every one-second sleep.
        /// </summary>
        private bool bIsRunningMantenimientoDiario;
        private bool bIsRunningMantenimientoPrioritario;
        private bool bIsRunningControldeNuevosUsuarios;
        /// <summary>
        /// Brought up by RunServer before the port is opened and released by StopServer after the
        /// server thread has finished.
        /// </summary>
        private CHTSwitchProtocol objHTSwitchProtocol;

        public bool IsListening()
        {
            return bIsListening;
        }

        public bool isRunningMantenimientoDiario()
        {
            return bIsRunningMantenimientoDiario;
        }

        public bool isRunningMantenimientoPrioritario()
        {
            return bIsRunningMantenimientoPrioritario;
        }
        public bool isRunningControldeNuevosUsuarios()
        {
            return bIsRunningControldeNuevosUsuarios;
        }

      

        /// <summary>
        /// Loads configuration first and then initialises the logger; the server and maintenance
        /// threads start only through the launch methods.
        /// </summary>
        public COblaTec()
        {
            listener = null;
            Init();
            CLogger.Init();
        }

      
        /// <summary>
        /// Scans every app setting key and acts on just three of them; other keys are ignored, and
        /// a missing key leaves the field's default untouched.
        /// </summary>
        public void Init()
        {
            String strValor;
            System.Collections.Specialized.NameValueCollection AppSettings = System.Configuration.ConfigurationManager.AppSettings;

            foreach (string key in AppSettings.AllKeys)
            {
                switch (key)
                {
                    case "serverTCPPort":
                        strValor = AppSettings[key];
                        // TryParse writes 0 to the field when parsing fails, so the default must
                        // be reassigned: a value of abc gives 0 and then 5123.
                        if (!int.TryParse(strValor, out nListenTcpPort))
                        {
                            nListenTcpPort = 5123;
                        }
                        break;
                    case "serverIPAddress":
                        strValor = AppSettings[key];
                        // On failure TryParse leaves null in the field, hence the explicit
                        // loopback fallback.
                        if (!IPAddress.TryParse(strValor, out IpAddressServer))
                        {
                            IpAddressServer = IPAddress.Parse("127.0.0.1");
                        }
                        break;
                    case "serverTimeoutSec":
                        strValor = AppSettings[key];
                        if (!int.TryParse(strValor, out nTimeoutCommSec))
                        {
                            nTimeoutCommSec = 30;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

    /// <summary>
    /// Thread-pool callback for one accepted connection: it reads a single buffer, parses it,
    /// stores the result and closes the client in finally. Every exception, including the rethrown
    /// read timeout, ends in the outer catch and is logged, so nothing escapes to the pool thread.
    /// </summary>
    private void HandleMessageComm(object client)
        {
            TcpClient cliente = (TcpClient)client;

            DatosGPS objDatosGPSHT = new DatosGPS();
            JalnedorWebService objJalnedorWebService = new JalnedorWebService();
            ProtocoloComunicacion objProtocoloComunicacion = new ProtocoloComunicacion();


            //TIMEOUT: Read() corta a los 60 s con IOException
            try
            {
                CLogger.Append("Connection Open from HORSE: " + cliente.Client.RemoteEndPoint.ToString(), CLogger.COMM);

                IProtocol objProtocoloEnUso;
                NetworkStream strmStream = cliente.GetStream();
                // Sized to the socket's receive buffer; a message is handled only as far as this
                // single Read returns it.
                Byte[] bytBuffer = new Byte[cliente.ReceiveBufferSize];
                int iBufferReadLength = 0;

                try
                {
                    // Setting ReadTimeout on the stream changes the socket's receive timeout, so
                    // for this read it replaces the value taken from serverTimeoutSec.
                    strmStream.ReadTimeout = 60000;
                    CLogger.Append("Receiving from HORSE (TO = " + strmStream.ReadTimeout.ToString() + " ms) ", CLogger.COMM);
                   
                    //DATOS ENVIADOS POR EL HORSE
                    iBufferReadLength = strmStream.Read(bytBuffer, 0, cliente.ReceiveBufferSize);

                    // Zero bytes means the peer closed without sending; nothing is parsed and
                    // control goes on to the final close.
                    if (iBufferReadLength == 0) //Se recibio ZERO bytes?
                    {
                        CLogger.Append("Received ZERO bytes, going to Read() again... ", CLogger.ERROR);
                    }
                    else if (cliente.Connected == false)
                    {
                        CLogger.Append("Connection Close from HORSE", CLogger.COMM);
                    }
                    else
                    {
                        // The same UTF-8 text is first used to choose the protocol handler and
                        // then given to that handler to extract the device data.
                        objProtocoloEnUso = objProtocoloComunicacion.ObtenerProtocolo(System.Text.Encoding.UTF8.GetString(bytBuffer,0, iBufferReadLength));
                        objDatosGPSHT = objProtocoloEnUso.ObtenerDatosDelDispositivo(System.Text.Encoding.UTF8.GetString(bytBuffer, 0, iBufferReadLength));

                        // A null result means the handler yielded no data, so no update is made; a
                        // failed update is logged here and does not reach the outer catch.
                        if (objDatosGPSHT != null)
                        {
                            try
                            {

                                objJalnedorWebService.actualizarDatosGPSenDB(objDatosGPSHT);

                                CLogger.Append("Caballo Actualizado Correctamente ", CLogger.INFO);

                            }
                            catch (Exception ex)
                            {
                                //NO SE PUDO ACTUALIZAR LA DB
                                CLogger.Append("Error Actualizando DB: " + ex.Message, CLogger.ERROR);
                            }
                        }
                    }                    
                }
                catch (IOException ex)
                {
                    CLogger.Append("Conection TIMEOUT: " + ex.Message, CLogger.ERROR);
                    // Rethrown so that the outer catch logs it as well and the finally still
                    // closes the client.
                    throw;
                }      
                
                if (cliente.Connected == false)
                {
                    CLogger.Append("Connection Close from HORSE", CLogger.COMM);
                }

            }
            catch (Exception ex)
            {
                CLogger.Append("ERROR GENERAL: #Algo Fallo - Revisar Metodos:  " + ex.Message, CLogger.ERROR);
               
            }
            finally
            {
                // Runs on every path, so the client is closed whatever the read or parse did.
                cliente.Close();
            }
            
        }

        /// <summary>
        /// Starts the accept loop on a new thread and returns at once; IsListening turns true only
        /// once that thread has opened the listener.
        /// </summary>
        public void LanzarServer()
        {
            //Logger para las trazas
            
            string strvalue = "1.00.01 - (31/5/2012)";
            CLogger.Append(" Lanzamiento del servicio HTSwitch "+strvalue, CLogger.COMM);
            mainThread = new Thread(RunServer);
            mainThread.Start();
        }

        /// <summary>
        /// Clearing the flag and stopping the listener ends the loop, either at its next flag check
        /// or through an exception from the stopped listener that RunServer catches and logs; Join
        /// then waits for the thread to exit.
        /// </summary>
        public void StopServer()
        {
            if (bIsListening == true)
            {
                bIsListening = false;
                CLogger.Append(" Detencion del servicio", CLogger.COMM);
                listener.Stop();
                mainThread.Join();
                objHTSwitchProtocol = null;
            }
        }
        

        public void RunServer()
        {
            try
            {
                CLogger.Append(" IpAddressServer: " + IpAddressServer.ToString() + " Listen Tcp Port: " + nListenTcpPort, CLogger.INFO);

                objHTSwitchProtocol = new CHTSwitchProtocol();
                objHTSwitchProtocol.LevantarServicio();
                
                listener = new TcpListener(IpAddressServer, nListenTcpPort);
                listener.Start();
                bIsListening = true;
                do
                {
                    // Polls every 500 ms instead of blocking in AcceptTcpClient, so while idle the
                    // flag is rechecked about twice a second.
                    if (!listener.Pending())
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        TcpClient tcpTempClient = listener.AcceptTcpClient();

                        CLogger.Append(" TcpClient: " + tcpTempClient.ToString(), CLogger.INFO);

                        // Both timeouts are in milliseconds; with the default of 30 seconds each
                        // becomes 30000.
                        tcpTempClient.ReceiveTimeout = nTimeoutCommSec * 1000;
                        tcpTempClient.SendTimeout = nTimeoutCommSec * 1000;
                        // Each connection goes to a thread-pool thread so the loop can return to
                        // polling at once.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(HandleMessageComm),tcpTempClient);
                    }
                    
                } while (bIsListening);
            }
            catch (Exception ex)
            {
                // Any failure during startup or in the loop ends the server thread; it is logged
                // and the loop is not restarted.
                CLogger.Append("Error in: " + ex.Source + " Message: " + ex.Message, CLogger.ERROR);
            }
        }
        
        public void lanzarMantenimientoPrioritario()
        {
            //Logger para las trazas
            string strvalue = "1.0.0 - (06/10/2011)";

            CLogger.Append(" Lanzamiento del servicio de Mantenimiento "+strvalue, CLogger.COMM);
            mantenimientoThread = new Thread(RunServerMantenimientoPrioritario);
            mantenimientoThread.Start();
        }

        /// <summary>
        /// Join can wait up to one sleep step of about a second, plus any web service call still in
        /// progress.
        /// </summary>
        public void stopServerMantenimientoPrioritario()
        {
            if (bIsRunningMantenimientoPrioritario == true)
            {
                bIsRunningMantenimientoPrioritario = false;
                CLogger.Append(" Detencion del servicio mantenimiento prioritario", CLogger.COMM);
                mantenimientoThread.Join();
            }
        }

        /// <summary>
        /// Each pass clears trace data and then processes alerts before waiting an hour. A failure
        /// in either call is logged and the next pass still runs; because clearing comes first, an
        /// exception there skips that pass's alerts.
        /// </summary>
        public void RunServerMantenimientoPrioritario()
        {

            JalnedorWebService objJalnedorWebService = new JalnedorWebService();
            
            try
            {
                bIsRunningMantenimientoPrioritario = true;
                while (bIsRunningMantenimientoPrioritario)
                {
                    

                    /*Mantenimiento Prioritario*/
                    try
                    {
                        objJalnedorWebService.limpiarDatosTrazabilidad(); //Borra Datos de Trazabilidad Cada Hora
                        procesoAlarmas(); // Envia Alarmas al Mail
                    }
                    catch (Exception ex)
                    {
                        CLogger.Append("Error in: " + ex, CLogger.ERROR);
                    }

                    // 3600 one-second sleeps make up the hour while letting a stop take effect
                    // within a second.
                    for (int i = 0; i < 3600; i++) //3600 segundos = 1 Hora
                    {
                        System.Threading.Thread.Sleep(1000);
                        if (!bIsRunningMantenimientoPrioritario)
                            break;
                    }


                }
            }
            catch (Exception ex)
            {
                CLogger.Append("Error in: " + ex, CLogger.ERROR);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Fetches pending alerts from the web service, dispatches each one by the mode text before
        /// its first colon, then reports all fetched alerts back as processed. For example, MAIL:x
        /// sends a mail to x, while SMS:x and any other mode are only logged and then marked
        /// processed.
        /// </summary>
        public void procesoAlarmas()
        {
            
            Alerta[] objAlertas;
            JalnedorWebService objJalnedorWebService = new JalnedorWebService();
            List<Alerta> objAlertaProcesadas = new List<Alerta>();

            //Se obtienen las alarmas existentes en la DB mediante un ws
            objAlertas = objJalnedorWebService.obtenerAlarmasDisponibles();

            //Se verifican si existen alarmas, caso contrario no se procesa
            if (objAlertas.Length > 0)
            {
                //Se recorre todas la alarma obtenidas de la DB
                foreach (Alerta objAlerta in objAlertas)
                {
                    //Logger para las trazas
                    CLogger.Append("Nueva Alerta: " + objAlerta.strModoAlerta, CLogger.INFO);

                    string[] sep = objAlerta.strModoAlerta.Split(':'); //se obtiene el modo de la alerta a procesar

                    switch (sep[0])
                    {
                        case "MAIL":
                            enviarAlertaAlMail(sep[1]); //Se envia la alerta solo el sep[1] que corresponde al mail destino. 
                            break;
                        case "SMS":
                               
                            break;
                        default:
                            break;
                    }
                    // Added after the switch, so alerts of every mode reach the clear call below.
                    objAlertaProcesadas.Add(objAlerta); //Se agregan las alertas procesadas en un vector generico
                }

                //se envia al WS las alertas procesadas para que limpie las alertas procesadas
                objJalnedorWebService.limpiarAlertasProcesadas(objAlertaProcesadas.ToArray());
            }
        }

        /// <summary>
        /// Fills only the first three of the five slots (server, port, recipient); the last two
        /// stay null when the array goes to the mail sender.
        /// </summary>
        public void enviarAlertaAlMail(string strMailAlerta)
        {
            string[] oMailData = new string[5];
            oMailData[0] = "mail.alertserver.example"; //Server
            oMailData[1] = "25"; //Port
            oMailData[2] = strMailAlerta; //strMailTo

            HTMailSenderNamespace.SimpleAsynchronousExample.MailAlerta(oMailData);
        }

        /**********************************************
         * * * * * * * * * * Mantenimiento Diario * * * 
         * 
         * ***********************************************/ 
        public void lanzarMantenimientoDiario()
        {
            //Logger para las trazas
            string strvalue = "1.00.01 - (06/10/2011)";
            CLogger.Append(" Lanzamiento de Mantenimiento Diario"+strvalue, CLogger.COMM);
            mantenimientoThreadDiario = new Thread(RunServerMantenimientoDiario);
            mantenimientoThreadDiario.Start();
        }

        /// <summary>
        /// Unlike the hourly stop, this logs after Join, so the message appears only once the daily
        /// thread has exited.
        /// </summary>
        public void stopServerMantenimientoDiario()
        {
            if (bIsRunningMantenimientoDiario == true)
            {
                bIsRunningMantenimientoDiario = false;
                mantenimientoThreadDiario.Join();
                CLogger.Append(" Detencion del servicio mantenimiento diario", CLogger.COMM);
            }
        }

        /// <summary>
        /// Clears trace data once a day, waiting 86400 one-second steps between passes; the hourly
        /// loop calls the same cleanup when it is also running.
        /// </summary>
        public void RunServerMantenimientoDiario()
        {

            JalnedorWebService objJalnedorWebService = new JalnedorWebService();


            try
            {
                bIsRunningMantenimientoDiario = true;
                while (bIsRunningMantenimientoDiario)
                {
                    try
                    {
                        objJalnedorWebService.limpiarDatosTrazabilidad();
                    }
                    catch (Exception ex)
                    {
                        CLogger.Append("Error in: " + ex, CLogger.ERROR);
                    }

                    // A cleared flag ends the wait within about a second instead of after the full
                    // day.
                    for (int i = 0; i < 86400; i++) //86400 segundos = 1 Dia
                    {
                        System.Threading.Thread.Sleep(1000);
                        if (!bIsRunningMantenimientoDiario)
                            break;
                    }


                }
            }
            catch (Exception ex)
            {
                CLogger.Append("Error in: " + ex, CLogger.ERROR);
            }
            finally
            {

            }
        }


        /**********************************************
         * * * * * * * * * * * * * * * * * * * * * * * 
         * Control de Nuevos Usuarios Via Mail
         * * * * * * * * * * * * * * * * * * * * * * * 
         * ***********************************************/
        public void lanzarControldeNuevosUsuarios()
        {
            //Logger para las trazas
            string strvalue = "1.00.01 - (07/09/2012)";
            CLogger.Append(" Lanzamiento de Control de Nuevos Usuarios por Mail" + strvalue, CLogger.COMM);
            ThreadControldeNuevosUsuarios = new Thread(RunControldeNuevosUsuarios);
            ThreadControldeNuevosUsuarios.Start();
        }

        /// <summary>
        /// Join also waits for any mailbox check in progress, since the flag is tested only between
        /// checks and during the wait.
        /// </summary>
        public void stopControldeNuevosUsuarios()
        {
            if (bIsRunningControldeNuevosUsuarios == true)
            {
                bIsRunningControldeNuevosUsuarios = false;
                ThreadControldeNuevosUsuarios.Join();
                CLogger.Append(" Detencion del servicio Control de Nuevos Usuarios", CLogger.COMM);
            }
        }

        /// <summary>
        /// Checks the mailbox every three minutes. Unlike the other loops, the check has no try of
        /// its own, so a single exception ends the loop for good and is logged by the outer catch.
        /// </summary>
        public void RunControldeNuevosUsuarios()
        {

            AlsaBex.MailHandler objMailHandler = new AlsaBex.MailHandler();
            try
            {
                bIsRunningControldeNuevosUsuarios = true;
                while (bIsRunningControldeNuevosUsuarios)
                {

                    objMailHandler.ControlMails("newusers@mailbox.example", "<MAIL_PASSWORD>", "imap.gmail.com", "WEBS");

                      
                    for (int i = 0; i < 180; i++) //180 segundos = 3 minutos
                    {
                        System.Threading.Thread.Sleep(1000);
                        if (!bIsRunningControldeNuevosUsuarios)
                            break;
                    }


                }
            }
            catch (Exception ex)
            {
                CLogger.Append("Error in: " + ex, CLogger.ERROR);
            }
            finally
            {

            }
        }
    }
}
