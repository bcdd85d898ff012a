/*
 * Parses a comma-separated device message into a DatosGPS. Field 0 is logged as the IMEI, and
 * field 4 must be "A" for the message to be used. The split fields are then checked and converted
 * by ControlHorseData. A message with any other flag yields null, while a failed check or
 * conversion is logged as an error and rethrown.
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
    public class DatosDispositivoGPS : IProtocol
    {

        public RalleTia.ar.com.jalnedor.DatosGPS ObtenerDatosDelDispositivo(string strMensajeDelDispositivo)
        {
            DatosGPS oDatosGPS = new DatosGPS();
            ControlHorseData oControlHorseData = new ControlHorseData();
            string[] mensajeDividido = strMensajeDelDispositivo.Split(',');
            // Indexing field 4 needs at least five comma-separated fields. A shorter message
            // throws IndexOutOfRangeException here, outside the try block, so it is never logged.
            if (mensajeDividido[4] == "A" )
            {
                CLogger.Append("Mensaje Valido - IMEI: " + mensajeDividido[0], CLogger.INFO);
                try
                {
                    if (oControlHorseData.verificarDatosRecibidos(mensajeDividido))
                    {
                        oDatosGPS = oControlHorseData.obtenerDatosGPS(mensajeDividido);                        
                    }
                    else
                    {
                        throw new Exception("Coordenadas GPS Incorrectas");
                    }
                }
                catch (Exception ex)
                {
                    
                    CLogger.Append("Excepcion: " + ex.Message, CLogger.ERROR);
                    throw ex;
                }
                 
            }
            else
            {
                CLogger.Append("Mensaje Invalido " + mensajeDividido[4], CLogger.INFO);
                oDatosGPS = null;
            }

            return oDatosGPS;
        }

       
    }
   
}
