/*
 * Turns a JSON message from an iPhone device into a DatosGPS position by deserializing it into
 * DataMockAndroidForGooglePlay, checking that it carries coordinates, and asking
 * JalnedorWebService whether its IMEI is known. A known IMEI goes straight to ControlHorseData for
 * conversion. An unknown one is first registered through boAgregarPosibleUsuarioNuevo with the
 * message's user, password, mail and IMEI. Only if that succeeds is the position converted, logged
 * and announced by mail.
 */
using HTMailSenderNamespace;
using RalleTia.ar.com.jalnedor;
using RalleTia.DataMocks;
using Newtonsoft.Json;
using ProtocoloNameSpace;
using System;

namespace RalleTia.Protocols
{
	public class Protocol_IPhoneGps : IProtocol
	{
		public DatosGPS ObtenerDatosDelDispositivo(string strMensajeDelDispositivo)
		{
			DatosGPS datosGPS = new DatosGPS();
			ControlHorseData controlHorseData = new ControlHorseData();
			DataMockAndroidForGooglePlay dataMockAndroidForGooglePlay = new DataMockAndroidForGooglePlay();
			try
			{
				dataMockAndroidForGooglePlay = JsonConvert.DeserializeObject<DataMockAndroidForGooglePlay>(strMensajeDelDispositivo);
			}
			catch (Exception ex)
			{
				// Deserialization errors are rethrown here without being logged, unlike errors
				// from the block below.
				throw ex;
			}
			try
			{
				// A null result from deserialization, or a missing Lat or Lng, raises "Datos
				// Iphone Vacios", which the catch below logs and rethrows.
				if (dataMockAndroidForGooglePlay != null && dataMockAndroidForGooglePlay.Lat != null && dataMockAndroidForGooglePlay.Lng != null)
				{
					JalnedorWebService jalnedorWebService = new JalnedorWebService();
					if (jalnedorWebService.ExisteImei(dataMockAndroidForGooglePlay.IMEI))
					{
						datosGPS = controlHorseData.obtenerDatosGPSAndroidGooglePlay(dataMockAndroidForGooglePlay);
					}
					else
					{
						// Only indexes 0 to 2 are filled below, so indexes 3 and 4 stay null.
						string[] oMailData = new string[5];
						if (controlHorseData.boAgregarPosibleUsuarioNuevo(dataMockAndroidForGooglePlay.User, dataMockAndroidForGooglePlay.Pass, dataMockAndroidForGooglePlay.Mail, dataMockAndroidForGooglePlay.IMEI))
						{
							CLogger.Append("Nuevo Usuario en el Sistema: User: " + dataMockAndroidForGooglePlay.User + " - Mail: " + dataMockAndroidForGooglePlay.Mail, CLogger.INFO);
							datosGPS = controlHorseData.obtenerDatosGPSAndroidGooglePlay(dataMockAndroidForGooglePlay);
							oMailData[0] = "mail.tracker.example";
							oMailData[1] = "25";
							oMailData[2] = "activation@tracker.example";
							string strcuerpoMensaje = "Nuevo Usuario IPhone en el sistema. Usuario: " + dataMockAndroidForGooglePlay.User + " - IMEI: " + dataMockAndroidForGooglePlay.IMEI + " - MAIL: " + dataMockAndroidForGooglePlay.Mail;
							// This call has no try of its own, so a mail failure reaches the outer
							// catch and the already converted datosGPS is not returned.
							SimpleAsynchronousExample.MailActivarUsuario(oMailData, "Nuevo ususario Iphone", "activation@tracker.example", strcuerpoMensaje);
						}
					}
				}
				else
				{
					throw new Exception("Datos Iphone Vacios");
				}
			}
			catch (Exception ex)
			{
				CLogger.Append("ERROR Obteniendo DatosGPS Iphone: " + ex.Message, CLogger.ERROR);
				throw ex;
			}
			// If registration fails, this is the empty DatosGPS created at the top, not null.
			return datosGPS;
		}
		public DatosGPS Parse(DataMockMgr mockObject)
		{
			throw new NotSupportedException();
		}
	}
}
