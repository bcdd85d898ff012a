/*
 * Does the same job as the iPhone handler for Nokia devices, using DataMockAndroidGps and
 * ObtenerDatosGpsAndroid. An unknown IMEI is passed with its mail to ActivarUsuarioPorPrimeraVez
 * instead of being registered. On success the position is converted and a confirmation mail is
 * sent. On failure no position is produced, a "not active" mail is sent and
 * sendMailDatosdeUsuarioNuevo is called. Here, mail failures are logged and swallowed.
 */
using HTMailSenderNamespace;
using RalleTia.ar.com.jalnedor;
using RalleTia.DataMocks;
using Newtonsoft.Json;
using ProtocoloNameSpace;
using System;

namespace RalleTia.Protocols
{
	public class Protocol_NokiaGps : IProtocol
	{
		public DatosGPS ObtenerDatosDelDispositivo(string strMensajeDelDispositivo)
		{
			// Starts as null, so a device that cannot be activated makes the method return null,
			// not an empty DatosGPS.
			DatosGPS datosGPS = null;
			ControlHorseData controlHorseData = new ControlHorseData();
			DataMockAndroidGps dataMockAndroidGps = new DataMockAndroidGps();
			try
			{
				dataMockAndroidGps = JsonConvert.DeserializeObject<DataMockAndroidGps>(strMensajeDelDispositivo);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			try
			{
				if (dataMockAndroidGps != null && dataMockAndroidGps.Lat != null && dataMockAndroidGps.Lng != null)
				{
					JalnedorWebService jalnedorWebService = new JalnedorWebService();
					if (jalnedorWebService.ExisteImei(dataMockAndroidGps.IMEI))
					{
						datosGPS = controlHorseData.ObtenerDatosGpsAndroid(dataMockAndroidGps);
					}
					else
					{
						string[] oMailData = new string[5];
						if (jalnedorWebService.ActivarUsuarioPorPrimeraVez(dataMockAndroidGps.Mail, dataMockAndroidGps.IMEI))
						{
							CLogger.Append("ACTIVAR USUARIO EXISTENTE POR PRIMERA VEZ - DEBUG ", CLogger.INFO);
							datosGPS = controlHorseData.ObtenerDatosGpsAndroid(dataMockAndroidGps);
							oMailData[0] = "mail.tracker.example";
							oMailData[1] = "25";
							oMailData[2] = "activation@tracker.example";
							string strcuerpoMensaje = "Se Activo el usuario: \n IMEI: " + dataMockAndroidGps.IMEI + "- MAIL: " + dataMockAndroidGps.Mail + "muy correctamente.";
							// A failed confirmation mail is only logged, so the converted position
							// is still returned.
							try
							{
								SimpleAsynchronousExample.MailActivarUsuario(oMailData, "Se activo usuario", "activation@tracker.example", strcuerpoMensaje);
							}
							catch (Exception ex)
							{
								CLogger.Append("ERROR No se pudo enviar mail: " + ex.Message, CLogger.ERROR);
							}
						}
						else
						{
							CLogger.Append("NO EXISTE NI USUARIO NI IMEI - DEBUG ", CLogger.INFO);
							oMailData[0] = "mail.tracker.example";
							oMailData[1] = "25";
							oMailData[2] = "activation@tracker.example";
							string strcuerpoMensaje = "El usuario IMEI: " + dataMockAndroidGps.IMEI + "- MAIL: " + dataMockAndroidGps.Mail + "- no esta activo, \n Gracias - \n activation@tracker.example ";
							try
							{
								SimpleAsynchronousExample.MailActivarUsuario(oMailData, "Activar usuario", "activation@tracker.example", strcuerpoMensaje);
							}
							catch (Exception ex)
							{
								CLogger.Append("ERROR No se pudo enviar mail: " + ex.Message, CLogger.ERROR);
							}
							// Runs whether or not the mail above was sent. It sits outside the
							// inner try, so its exceptions reach the outer catch.
							controlHorseData.sendMailDatosdeUsuarioNuevo(dataMockAndroidGps.Mail);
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
				// Catches the empty-data exception and any failure from the web service or
				// conversion calls, logs it, then rethrows it to the caller.
				CLogger.Append("ERROR Obteniendo DatosGPS Nokia: " + ex.Message, CLogger.ERROR);
				throw ex;
			}
			return datosGPS;
		}
		/// <summary>
		/// Always throws, because this handler only reads raw string messages through
		/// ObtenerDatosDelDispositivo.
		/// </summary>
		public DatosGPS Parse(DataMockMgr mockObject)
		{
			throw new NotSupportedException();
		}
	}
}
