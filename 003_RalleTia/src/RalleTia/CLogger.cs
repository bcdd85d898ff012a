using System;
using System.Configuration;
using System.IO;

namespace RalleTia
{
    /// <summary>
    /// Log del servicio: cada entrada es una linea con fecha, hora y nivel, agregada al archivo de
    /// appSettings logFile (por defecto HTSwitch.log junto al programa). Varios hilos escriben a la
    /// vez, por eso cada escritura toma el candado.
    /// </summary>
    public static class CLogger
    {
        public const string INFO = "INFO";
        public const string COMM = "COMM";
        public const string ERROR = "ERROR";

        private static readonly object objCandado = new object();
        private static string strArchivoLog;

        public static void Init()
        {
            strArchivoLog = ConfigurationManager.AppSettings["logFile"] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HTSwitch.log");
        }

        public static void Append(string strMensaje, string strNivel)
        {
            lock (objCandado)
            {
                if (strArchivoLog == null)
                {
                    Init();
                }
                using (StreamWriter objEscritor = new StreamWriter(new FileStream(strArchivoLog, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
                {
                    objEscritor.Write(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " [" + strNivel + "] " + strMensaje + Environment.NewLine);
                }
            }
        }
    }
}
