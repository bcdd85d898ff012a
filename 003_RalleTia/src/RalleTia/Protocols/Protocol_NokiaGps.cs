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
						string[] array = new string[5];
						if (jalnedorWebService.ActivarUsuarioPorPrimeraVez(dataMockAndroidGps.Mail, dataMockAndroidGps.IMEI))
						{
							CLogger.Append("ACTIVAR USUARIO EXISTENTE POR PRIMERA VEZ - DEBUG ", CLogger.INFO);
							datosGPS = controlHorseData.ObtenerDatosGpsAndroid(dataMockAndroidGps);
							array[0] = "mail.tracker.example";
							array[1] = "25";
							array[2] = "activation@tracker.example";
							string text = string.Concat(new string[]
							{
								"Se Activo el usuario: \n IMEI: ",
								dataMockAndroidGps.IMEI,
								"- MAIL: ",
								dataMockAndroidGps.Mail,
								"muy correctamente."
							});
							try
							{
								SimpleAsynchronousExample.MailActivarUsuario(array, "Se activo usuario", "activation@tracker.example", text);
							}
							catch (Exception ex)
							{
								CLogger.Append("ERROR No se pudo enviar mail: " + ex.Message, CLogger.ERROR);
							}
						}
						else
						{
							CLogger.Append("NO EXISTE NI USUARIO NI IMEI - DEBUG ", CLogger.INFO);
							array[0] = "mail.tracker.example";
							array[1] = "25";
							array[2] = "activation@tracker.example";
							string text = string.Concat(new string[]
							{
								"El usuario IMEI: ",
								dataMockAndroidGps.IMEI,
								"- MAIL: ",
								dataMockAndroidGps.Mail,
								"- no esta activo, \n Gracias - \n activation@tracker.example "
							});
							try
							{
								SimpleAsynchronousExample.MailActivarUsuario(array, "Activar usuario", "activation@tracker.example", text);
							}
							catch (Exception ex2)
							{
								CLogger.Append("ERROR No se pudo enviar mail: " + ex2.Message, CLogger.ERROR);
							}
							controlHorseData.sendMailDatosdeUsuarioNuevo(dataMockAndroidGps.Mail);
						}
					}
				}
				else
				{
					throw new Exception("Datos Nokia Vacios");
				}
			}
			catch (Exception ex3)
			{
				CLogger.Append("ERROR Obteniendo DatosGPS Nokia: " + ex3.Message, CLogger.ERROR);
				throw ex3;
			}
			return datosGPS;
		}
		public DatosGPS Parse(DataMockMgr mockObject)
		{
			throw new NotSupportedException();
		}
	}
}
