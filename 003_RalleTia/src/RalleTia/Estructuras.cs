using System;
using System.Linq;

namespace RalleTia
{
    /// <summary>
    /// Decimal-degree pair returned by ConverCoordenadas.
    /// </summary>
    public class CoordenadaGps
    {
        public double dbLatitud { get; set; }
        public double dbLongitud { get; set; }
    }

    namespace ar.com.jalnedor
    {
        public enum TipoLectura { Gps, Gsm }

        /// <summary>
        /// One reading: raw report fields kept as text, the coordinates as doubles, and whether the
        /// reading came from Gps or Gsm.
        /// </summary>
        public class DatosGPS
        {
            public string strImei { get; set; }
            public string strIdCode { get; set; }
            public string strStatusCode { get; set; }
            public string strUnitNumber { get; set; }
            public string strValidate { get; set; }
            public string strSurNor { get; set; }
            public string strEastWest { get; set; }
            public string strSpeed { get; set; }
            public string strCourse { get; set; }
            public string strHDOP { get; set; }
            public string strGPSTimeDate { get; set; }
            public string strUnitVersion { get; set; }
            public string strBattery { get; set; }
            public string strOtrasFun { get; set; }
            public double dbLatitud { get; set; }
            public double dbLongitud { get; set; }
            public TipoLectura enTipoLecturaDatos { get; set; }
            public string Email { get; set; }
        }
    }

    public enum TipoTramaExt { NetTrack, eTK102, eTK101, ePT35 }

    public class DatosPlataformaExt
    {
        public int inPuertoPlatExt;
        public string strIpDestPlatExt;
        public string strMailsExt;
        public TipoTramaExt eTipoTrama;
    }

    public class MailsUserEnviadosCreados
    {
        public string strMailUserCreado;
    }

    public class ConvertirCoordenadas
    {

        /// <summary>
        /// Expects latitude as DDMM.MMMM and longitude as DDDMM.MMMM; the character after the whole
        /// minutes is skipped. No hemisphere is passed in, so the sign comes only from the digits.
        /// </summary>
        public static CoordenadaGps ConverCoordenadas(string strLatitud, string strLongitud)
        {
            CoordenadaGps _Coordenadas = new CoordenadaGps();
            try
            {
                int inLatitud;
                double dbMinLatitud;
                double dbSegLatitud;
                int inLongitud;
                double dbMinLongitud;
                double dbSegLongitud;
                string[] sSplit;
                string strAux;


                //Latitud
                try
                {

                    inLatitud = Convert.ToInt32(strLatitud.Substring(0, 2));
                    dbMinLatitud = Convert.ToDouble(strLatitud.Substring(2, 2));
                    dbSegLatitud = Convert.ToDouble(strLatitud.Substring(5, 4));
                    // Rejoins whole and fractional minutes with a comma, e.g. 36,1234, so the
                    // current culture reads them back as a number.
                    strAux = dbMinLatitud.ToString("0") + ',' + strLatitud.Substring(5, 4);
                    // Minutes over 60 give the fraction of a degree, and times 100 moves its first
                    // two digits before the separator: 36.1234 / 60 * 100 = 60.2056...
                    dbMinLatitud = (Convert.ToDouble(strAux) / 60 * 100);
                    // The format always keeps at least one fractional digit, so the comma split
                    // yields two parts.
                    sSplit = dbMinLatitud.ToString("0.0##############").Split(',');
                    // Gives 34,602056... for input 3436.1234. PadLeft turns 3.0 minutes (value 5)
                    // into 05, so the result is 34,050 rather than 34,50.
                    strLatitud = inLatitud.ToString("0") + ',' + sSplit[0].PadLeft(2, '0') + sSplit[1];
                }
                catch (Exception ex)
                {
                    CLogger.Append("Excepcion Convert Latitud: " + ex.Message, CLogger.ERROR);
                    throw ex;
                }

                //Longitud
                try
                {

                    // Degrees take three digits here, so the minutes start at index 3 and the
                    // fraction at index 6.
                    inLongitud = Convert.ToInt32(strLongitud.Substring(0, 3));
                    dbMinLongitud = Convert.ToDouble(strLongitud.Substring(3, 2));
                    dbSegLongitud = Convert.ToDouble(strLongitud.Substring(6, 4));
                    strAux = dbMinLongitud.ToString("0") + ',' + strLongitud.Substring(6, 4);
                    dbMinLongitud = (Convert.ToDouble(strAux) / 60 * 100);
                    sSplit = dbMinLongitud.ToString("0.0##############").Split(',');
                    strLongitud = inLongitud.ToString("0") + ',' + sSplit[0].PadLeft(2, '0') + sSplit[1];
                }
                catch (Exception ex)
                {
                    CLogger.Append("Excepcion Convert Longitud: " + ex.Message, CLogger.ERROR);
                    throw ex;
                }

                //Se rellena hasta llegar a los 9 Digitos para obtener una presición
                if (strLatitud.Length >= 9)
                {
                    // Cutting at nine characters leaves six decimals for two-digit degrees and
                    // five for three-digit degrees.
                    _Coordenadas.dbLatitud = Convert.ToDouble(strLatitud.Substring(0, 9));
                }
                else
                {
                    int inFaltantes = 9 - strLatitud.Length;
                    // Appends one zero more than missing, so the string is at least nine long
                    // before the cut.
                    for (int i = 0; i <= inFaltantes; i++)
                    {
                        strLatitud += "0";
                    }
                    _Coordenadas.dbLatitud = Convert.ToDouble(strLatitud.Substring(0, 9));
                }
                //Se rellena hasta llegar a los 9 Digitos para obtener una presición
                if (strLongitud.Length >= 9)
                {
                    _Coordenadas.dbLongitud = Convert.ToDouble(strLongitud.Substring(0, 9));
                }
                else
                {
                    int inFaltantes = 9 - strLongitud.Length;
                    for (int i = 0; i <= inFaltantes; i++)
                    {
                        strLongitud += "0";
                    }
                    _Coordenadas.dbLongitud = Convert.ToDouble(strLongitud.Substring(0, 9));
                }
                return _Coordenadas;
            }
            catch (Exception ex)
            {
                // The inner handlers already logged and rethrew, so a parse failure is logged a
                // second time here.
                CLogger.Append("Excepcion Convertir Coordenadas: " + ex.Message, CLogger.ERROR);
                throw ex;
            }
            

        }

    }


}
