/*
 * Turns device reports into position records and passes them on. Split tracker frames become
 * DatosGPS: satellite frames have their coordinates converted and signed by hemisphere, while GSM
 * frames have their cells looked up (devolverListaCoordenadasAntenas) and averaged by signal
 * (obtenerCoordenadasGPSdeviceGSM), in that order. Android reports are parsed into DatosGPS, and
 * can also be rewritten as TK102 text frames (FormatearParaTK102 and the Procesar helpers) and
 * sent over TCP to an external platform found by mail address. New web users are created by
 * mailing generated credentials and then registering a client, a device and a linking record
 * through the web service. The only instance state is the list of mailed addresses kept by
 * boAgregarMailUsuarioEnviado and read by boMailYaFueEnviado.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Timers;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using HTSwitchFlyersNameSpace;
using RalleTia.ar.com.jalnedor;
using HTMailSenderNamespace;
using System.Xml.Serialization;
using GoogleClassNamespace;
using RalleTia.DataMocks;

namespace RalleTia
{
    /// <summary>
    /// Its only state is the mailed-address list below, so the other methods behave the same on any
    /// instance; sendMailDatosdeUsuarioNuevo creates a fresh one for registration.
    /// </summary>
    public class ControlHorseData
    {
        /// <summary>
        /// Number of slots of strMailListaNegra in use; boAgregarMailUsuarioEnviado writes at this
        /// index and then increments it.
        /// </summary>
        public int inContLN = 0;
        /// <summary>
        /// Addresses recorded as already mailed, kept per instance; it starts empty and grows by
        /// one slot per append, so its length equals inContLN as long as only
        /// boAgregarMailUsuarioEnviado changes it.
        /// </summary>
        public string[] strMailListaNegra = new string[0];

        public ControlHorseData()
	    {
	 	}

        /// <summary>
        /// Maps a split satellite frame to DatosGPS by fixed position. Fields 5 to 8 go to
        /// obtenerCoordenadas in its parameter order: raw latitude, its letter, raw longitude, its
        /// letter. Fields 0 to 4 and 9 to 14 are copied as text. The array needs at least fifteen
        /// entries; a shorter one throws IndexOutOfRangeException, which is logged and rethrown
        /// like any conversion error.
        /// </summary>
        public DatosGPS obtenerDatosGPS(string[] strArrayDatosGPS)
        {
            DatosGPS objGPSData = new DatosGPS();
            CoordenadaGps objCoordenadaGps= new CoordenadaGps();

            try
            {
                objCoordenadaGps = this.obtenerCoordenadas(strArrayDatosGPS[5], strArrayDatosGPS[6], strArrayDatosGPS[7], strArrayDatosGPS[8]);
                // Six decimals keep the coordinate to about a tenth of a metre; obtenerCoordenadas
                // returns the value unrounded.
                objGPSData.dbLatitud = Math.Round(objCoordenadaGps.dbLatitud,6);
                objGPSData.dbLongitud = Math.Round(objCoordenadaGps.dbLongitud,6);
                objGPSData.strImei = strArrayDatosGPS[0];
                objGPSData.strIdCode = strArrayDatosGPS[1];
                objGPSData.strStatusCode = strArrayDatosGPS[2];
                objGPSData.strUnitNumber = strArrayDatosGPS[3];
                objGPSData.strValidate = strArrayDatosGPS[4];
                // The hemisphere letters are stored as received, although the signs of dbLatitud
                // and dbLongitud already reflect them.
                objGPSData.strSurNor = strArrayDatosGPS[6];
                objGPSData.strEastWest = strArrayDatosGPS[8];
                objGPSData.strSpeed = strArrayDatosGPS[9];
                objGPSData.strCourse = strArrayDatosGPS[10];
                objGPSData.strHDOP = strArrayDatosGPS[11];
                objGPSData.strGPSTimeDate = strArrayDatosGPS[12];
                objGPSData.strUnitVersion = strArrayDatosGPS[13];
                objGPSData.strBattery = strArrayDatosGPS[14];
                // Marks the record as a satellite fix, as opposed to the Gsm value that
                // obtenerDatosGSM sets.
                objGPSData.enTipoLecturaDatos = TipoLectura.Gps;
                return objGPSData;
            }
            catch (Exception ex)
            {
                CLogger.Append("Error #Obteniendo datos GPS " + ex, CLogger.ERROR);
                throw ex;
            }
        }

        /// <summary>
        /// Looks up the serving cell and up to six neighbouring cells from a GSM frame and returns
        /// the located cells. Fields 6 and 7 go to every lookup. The serving cell also uses fields
        /// 8, 9 and 4. Neighbour k (1 to 6) uses field 10+4k, the first four characters of field
        /// 11+4k, and field 9+4k. For example, neighbour 1 reads fields 14, 15 and 13, and
        /// neighbour 6 reads fields 34, 35 and 33.
        /// </summary>
        public List<GoogleCell> devolverListaCoordenadasAntenas(string [] strArrayDatosGPS)
        {
            List<GoogleCell> lsGoogleCellCelda = new List<GoogleCell>();
            List<GoogleCell> lsobjCoordenadasFinales = new List<GoogleCell>();
            GoogleService objGoogle = new GoogleService();
            try
            {
                #region METODO: Openncell

                    //Celda base
                    try 
	                {
                        // Each lookup has its own try, so a cell whose lookup throws is only
                        // logged, nothing is added for it, and the remaining cells are still
                        // tried.
                        lsobjCoordenadasFinales.Add(objGoogle.GetCellInfo_OpenCellID(strArrayDatosGPS[8], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[9], strArrayDatosGPS[4]));
                    }
	                catch (Exception ex)
	                {
                        CLogger.Append("Excepcion a: " + ex.Message, CLogger.ERROR);
	                }
                #endregion
                #region Celdas vecinas

                        //Antena vecina 1
                        if (!strArrayDatosGPS[15].Contains("????"))
                        {
                            // Runs only when field 15 has no "????" marker; a field shorter than
                            // four characters makes Substring throw inside this try, and that
                            // neighbour is logged and skipped.
                            try
                            {
                                lsobjCoordenadasFinales.Add(objGoogle.GetCellInfo_OpenCellID(strArrayDatosGPS[14], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[15].Substring(0, 4), strArrayDatosGPS[13]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion -6: " + ex.Message, CLogger.ERROR);
                            }
                        }

        #region ANTENAS VECINAS 2,3,4,5,6
                        //Antena vecina 2
                        if (!strArrayDatosGPS[19].Contains("????"))
                        {
                            // The field tested in each if is read outside the inner try, so an
                            // array with fewer than 36 entries ends the whole method in the outer
                            // catch and yields null, even if some cells were already found.
                            try
                            {
                                lsobjCoordenadasFinales.Add(objGoogle.GetCellInfo_OpenCellID(strArrayDatosGPS[18], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[19].Substring(0, 4), strArrayDatosGPS[17]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion -5: " + ex.Message, CLogger.ERROR);
                            }
                        }

                        //Antena vecina 3
                        if (!strArrayDatosGPS[23].Contains("????"))
                        {
                            try
                            {
                                lsobjCoordenadasFinales.Add(objGoogle.GetCellInfo_OpenCellID(strArrayDatosGPS[22], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[23].Substring(0, 4), strArrayDatosGPS[21]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion -4: " + ex.Message, CLogger.ERROR);
                            }
                        }

                        //Antena vecina 4
                        if (!strArrayDatosGPS[27].Contains("????"))
                        {
                            try
                            {
                                lsobjCoordenadasFinales.Add(objGoogle.GetCellInfo_OpenCellID(strArrayDatosGPS[26], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[27].Substring(0, 4), strArrayDatosGPS[25]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion -3: " + ex.Message, CLogger.ERROR);
                            }
                        }

                        //Antena vecina 5
                        if (!strArrayDatosGPS[31].Contains("????"))
                        {
                            try
                            {
                                lsobjCoordenadasFinales.Add(objGoogle.GetCellInfo_OpenCellID(strArrayDatosGPS[30], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[31].Substring(0, 4), strArrayDatosGPS[29]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion -2: " + ex.Message, CLogger.ERROR);
                            }
                        }
        
                        //Antena vecina 6
                        if (!strArrayDatosGPS[35].Contains("????"))
                        {
                            try
                            {
                               lsobjCoordenadasFinales.Add(objGoogle.GetCellInfo_OpenCellID(strArrayDatosGPS[34], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[35].Substring(0, 4), strArrayDatosGPS[33]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion -1: " + ex.Message, CLogger.ERROR);
                            }
                        }
        #endregion

        #endregion

            #region METODO GOOGLE

                bool boUsarGoogle = false;
                if (lsobjCoordenadasFinales.Count < 3 ) 
                {
                    if (boUsarGoogle==true)
                    {
                        CLogger.Append("ERROR No alcanzan las antenas GSM para calcular posición", CLogger.ERROR);
                        try
                        {
                                                //Celda base
                            lsGoogleCellCelda.Add(objGoogle.GetCellInfo(strArrayDatosGPS[8], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[9], strArrayDatosGPS[4]));

                        }
                        catch (Exception ex)
                        {
                            CLogger.Append("Excepcion 1: " + ex.Message, CLogger.ERROR);
                        }

                        //Antena vecina 1
                        if (!strArrayDatosGPS[15].Contains("????"))
                        {
                            try
                            {
                                lsGoogleCellCelda.Add(objGoogle.GetCellInfo(strArrayDatosGPS[14], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[15].Substring(0, 4), strArrayDatosGPS[13]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion 2: " + ex.Message, CLogger.ERROR);
                            }
                        }

                        //Antena vecina 2
                        if (!strArrayDatosGPS[19].Contains("????"))
                        {
                            try
                            {
                                lsGoogleCellCelda.Add(objGoogle.GetCellInfo(strArrayDatosGPS[18], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[19].Substring(0, 4), strArrayDatosGPS[17]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion 3: " + ex.Message, CLogger.ERROR);
                            }
                        }

                        //Antena vecina 3
                        if (!strArrayDatosGPS[23].Contains("????"))
                        {
                            try
                            {
                                lsGoogleCellCelda.Add(objGoogle.GetCellInfo(strArrayDatosGPS[22], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[23].Substring(0, 4), strArrayDatosGPS[21]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion 4: " + ex.Message, CLogger.ERROR);
                            }
                        }

                        //Antena vecina 4
                        if (!strArrayDatosGPS[27].Contains("????"))
                        {
                            try
                            {
                                lsGoogleCellCelda.Add(objGoogle.GetCellInfo(strArrayDatosGPS[26], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[27].Substring(0, 4), strArrayDatosGPS[25]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion 5: " + ex.Message, CLogger.ERROR);
                            }
                        }

                        //Antena vecina 5
                        if (!strArrayDatosGPS[31].Contains("????"))
                        {
                            try
                            {
                                lsGoogleCellCelda.Add(objGoogle.GetCellInfo(strArrayDatosGPS[30], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[31].Substring(0, 4), strArrayDatosGPS[29]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion 6: " + ex.Message, CLogger.ERROR);
                            }
                        }

                        //Antena vecina 6
                        if (!strArrayDatosGPS[35].Contains("????"))
                        {
                            try
                            {
                                lsGoogleCellCelda.Add(objGoogle.GetCellInfo(strArrayDatosGPS[34], strArrayDatosGPS[7], strArrayDatosGPS[6], strArrayDatosGPS[35].Substring(0, 4), strArrayDatosGPS[33]));
                            }
                            catch (Exception ex)
                            {
                                CLogger.Append("Excepcion 7: " + ex.Message, CLogger.ERROR);
                            }
                        }

                        lsobjCoordenadasFinales.Clear();
                        lsobjCoordenadasFinales = lsGoogleCellCelda;
                    }
                }
            #endregion
                // At least three located cells are required and the list is replaced by null
                // otherwise, so callers get either null or between three and seven cells.
                if (lsobjCoordenadasFinales.Count < 3)
                {
                    CLogger.Append("No alcanzan las antenas GSM OPENCELL para calcular posicion", CLogger.ERROR);
                    lsobjCoordenadasFinales = null;
                }

            }
            catch (Exception ex)
            {
                CLogger.Append("Excepcion: " + ex.Message, CLogger.ERROR);
                // Any error not caught by a per-cell try also yields null instead of a partial
                // list; obtenerDatosGSM treats that as no position.
                lsobjCoordenadasFinales = null;
            }
            return lsobjCoordenadasFinales;
        }

        /// <summary>
        /// Estimates a position as the signal-weighted average of the cell positions. Each cell's
        /// weight is its signal divided by the sum of all signals, so the weights add up to one.
        /// Example with two cells, signals 30 and 10 at latitudes -34.60 and -34.64: the weights
        /// 0.75 and 0.25 give -25.95 + -8.66 = -34.61. If every signal is zero, each weight is 0/0,
        /// which is NaN.
        /// </summary>
        public CoordenadaGps obtenerCoordenadasGPSdeviceGSM(List<GoogleCell> lsobjCoordenadasAntenasGSM)
        {
            #region VARIABLES DE ORIGEN DE LAS CELTO
            // Weights for cases 2 to 5; cases 6 and 7 compute their weights inline in the loop.
            double dbIndiceLatitudInicial1=0, dbIndiceLatitudInicial2=0, dbIndiceLatitudInicial3=0, dbIndiceLatitudInicial4=0, dbIndiceLatitudInicial5 = 0;
            #endregion

            // Seven slots are enough for the serving cell plus six neighbours, the most the list
            // can hold. Counts from 2 to 7 produce a position; any other count returns null.
            double[] dbArraySignal=new double [7];
            int inXContador = 0;
            double[] dbArrayLatitud = new double[7];
            double[] dbArrayLongitud = new double[7];

            CoordenadaGps objCoordenadasGPSTel = new CoordenadaGps();

            // Null from devolverListaCoordenadasAntenas means too few cells and is passed on as no
            // position.
            if (lsobjCoordenadasAntenasGSM == null)
            {
                return null;
            }

            foreach (var objCoordenadasGoogle in lsobjCoordenadasAntenasGSM)
            {
                objCoordenadasGoogle.location.latitude = objCoordenadasGoogle.location.latitude.Replace(".", ",");
                objCoordenadasGoogle.location.longitude = objCoordenadasGoogle.location.longitude.Replace(".", ",");
                
                // Signal, latitude and longitude of one cell share an index, which the weighting
                // below depends on.
                dbArraySignal[inXContador] = Convert.ToDouble(objCoordenadasGoogle.Signal);
                dbArrayLatitud[inXContador] = Convert.ToDouble(objCoordenadasGoogle.location.latitude);
                dbArrayLongitud[inXContador] = Convert.ToDouble(objCoordenadasGoogle.location.longitude);
                inXContador = inXContador + 1;
            }

            string strTemp;
                switch (inXContador)
                {
                    #region dos triangulaciones
                    // Two cells: each weight is that cell's share of the summed signal.
                    case 2:
                    dbIndiceLatitudInicial1 = (dbArraySignal[0] / (dbArraySignal[0] + dbArraySignal[1]));
                    dbIndiceLatitudInicial2 = (dbArraySignal[1] / (dbArraySignal[0] + dbArraySignal[1]));

                    

                    
                    dbArrayLatitud[0] = dbArrayLatitud[0] * dbIndiceLatitudInicial1;
                    dbArrayLatitud[1] = dbArrayLatitud[1] * dbIndiceLatitudInicial2;
                    objCoordenadasGPSTel.dbLatitud = dbArrayLatitud[0] + dbArrayLatitud[1];
                    objCoordenadasGPSTel.dbLongitud = (dbArrayLongitud[0] * dbIndiceLatitudInicial1) + (dbArrayLongitud[1]) * (dbIndiceLatitudInicial2);

                    // padToRigth cuts the coordinate text to nine characters before it is parsed
                    // back, so -34.6102345 becomes -34.61023. Digits beyond the ninth character
                    // are dropped without rounding, and the sign and integer digits count toward
                    // the nine.
                    strTemp = padToRigth(objCoordenadasGPSTel.dbLatitud.ToString(), "0");
                    strTemp.Replace(".", ",");
                    objCoordenadasGPSTel.dbLatitud = Convert.ToDouble(strTemp);
                    strTemp = padToRigth(objCoordenadasGPSTel.dbLongitud.ToString(), "0");
                    strTemp.Replace(".", ",");
                    objCoordenadasGPSTel.dbLongitud = Convert.ToDouble(strTemp);

                    CLogger.Append("Latitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLatitud.ToString(), CLogger.INFO);
                    CLogger.Append("Longitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLongitud.ToString(), CLogger.INFO);
                        break;
                    #endregion
                    #region tres triangulaciones
                    // Same weighting as case 2 over three cells; each weight divides by the same
                    // three-signal sum.
                    case 3:
                        dbIndiceLatitudInicial1 = (dbArraySignal[0] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2]));
                        dbIndiceLatitudInicial2 = (dbArraySignal[1] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2]));
                        dbIndiceLatitudInicial3 = (dbArraySignal[2] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2]));



                        dbArrayLatitud[0] = dbArrayLatitud[0] * dbIndiceLatitudInicial1;
                        dbArrayLatitud[1] = dbArrayLatitud[1] * dbIndiceLatitudInicial2;
                        dbArrayLatitud[2] = dbArrayLatitud[2] * dbIndiceLatitudInicial3;
                        objCoordenadasGPSTel.dbLatitud = dbArrayLatitud[0] + dbArrayLatitud[1] + dbArrayLatitud[2];
                        objCoordenadasGPSTel.dbLongitud = (dbArrayLongitud[0] * dbIndiceLatitudInicial1) + (dbArrayLongitud[1] * dbIndiceLatitudInicial2) + (dbArrayLongitud[2] * dbIndiceLatitudInicial3);

                        strTemp = padToRigth(objCoordenadasGPSTel.dbLatitud.ToString(), "0");
                        strTemp.Replace(".", ",");
                        objCoordenadasGPSTel.dbLatitud = Convert.ToDouble(strTemp);
                        strTemp = padToRigth(objCoordenadasGPSTel.dbLongitud.ToString(), "0");
                        strTemp.Replace(".", ",");
                        objCoordenadasGPSTel.dbLongitud = Convert.ToDouble(strTemp);

                        CLogger.Append("Latitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLatitud.ToString(), CLogger.INFO);
                        CLogger.Append("Longitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLongitud.ToString(), CLogger.INFO);
                        break;
                    #endregion
                    #region quatro triangulaciones
                        // Same weighting over four cells.
                        case 4:
                        dbIndiceLatitudInicial1 = (dbArraySignal[0] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2] + dbArraySignal[3]));
                        dbIndiceLatitudInicial2 = (dbArraySignal[1] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2] + dbArraySignal[3]));
                        dbIndiceLatitudInicial3 = (dbArraySignal[2] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2] + dbArraySignal[3]));
                        dbIndiceLatitudInicial4 = (dbArraySignal[3] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2] + dbArraySignal[3]));



                        dbArrayLatitud[0] = dbArrayLatitud[0] * dbIndiceLatitudInicial1;
                        dbArrayLatitud[1] = dbArrayLatitud[1] * dbIndiceLatitudInicial2;
                        dbArrayLatitud[2] = dbArrayLatitud[2] * dbIndiceLatitudInicial3;
                        dbArrayLatitud[3] = dbArrayLatitud[3] * dbIndiceLatitudInicial4;
                        objCoordenadasGPSTel.dbLatitud = dbArrayLatitud[0] + dbArrayLatitud[1] + dbArrayLatitud[2] + dbArrayLatitud[3];
                        objCoordenadasGPSTel.dbLongitud = (dbArrayLongitud[0] * dbIndiceLatitudInicial1) + (dbArrayLongitud[1] * dbIndiceLatitudInicial2) + (dbArrayLongitud[2] * dbIndiceLatitudInicial3) + (dbArrayLongitud[3] * dbIndiceLatitudInicial4);

                        strTemp = padToRigth(objCoordenadasGPSTel.dbLatitud.ToString(), "0");
                        strTemp.Replace(".", ",");
                        objCoordenadasGPSTel.dbLatitud = Convert.ToDouble(strTemp);
                        strTemp = padToRigth(objCoordenadasGPSTel.dbLongitud.ToString(), "0");
                        strTemp.Replace(".", ",");
                        objCoordenadasGPSTel.dbLongitud = Convert.ToDouble(strTemp);

                        CLogger.Append("Latitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLatitud.ToString(), CLogger.INFO);
                        CLogger.Append("Longitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLongitud.ToString(), CLogger.INFO);
                        break;
                    #endregion
                    #region cinco triangulaciones
                    // Same weighting over five cells.
                    case 5:
                        dbIndiceLatitudInicial1 = (dbArraySignal[0] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2] + dbArraySignal[3] + dbArraySignal[4]));
                        dbIndiceLatitudInicial2 = (dbArraySignal[1] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2] + dbArraySignal[3] + dbArraySignal[4]));
                        dbIndiceLatitudInicial3 = (dbArraySignal[2] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2] + dbArraySignal[3] + dbArraySignal[4]));
                        dbIndiceLatitudInicial4 = (dbArraySignal[3] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2] + dbArraySignal[3] + dbArraySignal[4]));
                        dbIndiceLatitudInicial5 = (dbArraySignal[4] / (dbArraySignal[0] + dbArraySignal[1] + dbArraySignal[2] + dbArraySignal[3] + dbArraySignal[4]));



                        dbArrayLatitud[0] = dbArrayLatitud[0] * dbIndiceLatitudInicial1;
                        dbArrayLatitud[1] = dbArrayLatitud[1] * dbIndiceLatitudInicial2;
                        dbArrayLatitud[2] = dbArrayLatitud[2] * dbIndiceLatitudInicial3;
                        dbArrayLatitud[3] = dbArrayLatitud[3] * dbIndiceLatitudInicial4;
                        dbArrayLatitud[4] = dbArrayLatitud[4] * dbIndiceLatitudInicial5;
                        objCoordenadasGPSTel.dbLatitud = dbArrayLatitud[0] + dbArrayLatitud[1] + dbArrayLatitud[2] + dbArrayLatitud[3]+dbArrayLatitud[4];
                        objCoordenadasGPSTel.dbLongitud = (dbArrayLongitud[0] * dbIndiceLatitudInicial1) + (dbArrayLongitud[1] * dbIndiceLatitudInicial2) + (dbArrayLongitud[2] * dbIndiceLatitudInicial3) + (dbArrayLongitud[3] * dbIndiceLatitudInicial4) + (dbArrayLongitud[4] * dbIndiceLatitudInicial5);

                        strTemp = padToRigth(objCoordenadasGPSTel.dbLatitud.ToString(), "0");
                        strTemp.Replace(".", ",");
                        objCoordenadasGPSTel.dbLatitud = Convert.ToDouble(strTemp);
                        // Unlike the other cases, the longitude here goes through PadRight, which
                        // fills a short text to nine characters with zeros but never shortens a
                        // longer one. The longitude therefore keeps its full printed precision,
                        // while the latitude above is cut to nine characters.
                        strTemp = objCoordenadasGPSTel.dbLongitud.ToString().PadRight(9, '0');
                        strTemp.Replace(".", ",");
                        objCoordenadasGPSTel.dbLongitud = Convert.ToDouble(strTemp);

                        CLogger.Append("Latitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLatitud.ToString(), CLogger.INFO);
                         CLogger.Append("Longitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLongitud.ToString(), CLogger.INFO);
                        break;
                    #endregion
                    #region seis y siete triangulaciones
                    case 6:
                    case 7:
                        // Sum covers all seven slots; with six cells the unused seventh slot is
                        // still zero from allocation, so it adds nothing.
                        double dbSenialTotal = dbArraySignal.Sum();
                        for (int i = 0; i < inXContador; i++)
                        {
                            objCoordenadasGPSTel.dbLatitud += dbArrayLatitud[i] * (dbArraySignal[i] / dbSenialTotal);
                            objCoordenadasGPSTel.dbLongitud += dbArrayLongitud[i] * (dbArraySignal[i] / dbSenialTotal);
                        }

                        strTemp = padToRigth(objCoordenadasGPSTel.dbLatitud.ToString(), "0");
                        objCoordenadasGPSTel.dbLatitud = Convert.ToDouble(strTemp);
                        strTemp = padToRigth(objCoordenadasGPSTel.dbLongitud.ToString(), "0");
                        objCoordenadasGPSTel.dbLongitud = Convert.ToDouble(strTemp);

                        CLogger.Append("Latitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLatitud.ToString(), CLogger.INFO);
                        CLogger.Append("Longitud TRIANGULACIÓN FINAL:" + objCoordenadasGPSTel.dbLongitud.ToString(), CLogger.INFO);
                        break;
                    #endregion
                    default:
                            objCoordenadasGPSTel = null;
                            break;
                }

            return (objCoordenadasGPSTel);
        }

        /// <summary>
        /// Brings a text to a fixed width. Nine or more characters are cut to the first nine. A
        /// shorter text gets (10 − length) copies of strPad appended: "7.5" gets seven zeros and
        /// becomes "7.50000000", ten characters. Callers pass decimal numbers, where trailing zeros
        /// leave the parsed value unchanged. A text without a separator, such as "12", would become
        /// "1200000000".
        /// </summary>
        public string padToRigth(string strToPad,string strPad)
        {
            int iCar=0;
            if (strToPad.Length >= 9)
            {
                strToPad = strToPad.Substring(0,9);
            }
            else
            {
                iCar = 9 - strToPad.Length;
                for (int i = 0; i <= iCar; i++)
			    {
			        strToPad = strToPad + strPad;
		        }
            }
            return strToPad;
        }

        /// <summary>
        /// Left-pads one-character date parts to two digits, e.g. "7" becomes "07"; longer texts
        /// are returned unchanged, and an empty text becomes "0".
        /// </summary>
        public string padToLeftDATE(string strToPad,string strPad)
        {
            if (strToPad.Length < 2)
            {
                strToPad = "0"+strToPad;
            }
            return strToPad;
        }

        /// <summary>
        /// Builds a DatosGPS for a GSM-only frame. It copies the two identifying fields, gets the
        /// located cells, averages them and marks the record Gsm. When no position can be computed
        /// it returns null, dropping the identifiers already copied, so callers must handle null.
        /// </summary>
        public RalleTia.ar.com.jalnedor.DatosGPS obtenerDatosGSM(string[] strArrayDatosGPS)
        {
            List<GoogleCell> lsobjCoordenadasAntenasGSM = new List<GoogleCell>();
            DatosGPS objGPSData = new DatosGPS();
            CoordenadaGps objCoordenadaGps = new CoordenadaGps();

            objGPSData.strImei = strArrayDatosGPS[0];
            objGPSData.strIdCode = strArrayDatosGPS[1];
            //Aca preparo el obj con las celulas que voy a mandar a Google.
            lsobjCoordenadasAntenasGSM = devolverListaCoordenadasAntenas(strArrayDatosGPS);
            //Aca mando a que triangule y me devulve la cordenada gps que voy a mostrar en MAPS.
            objCoordenadaGps = obtenerCoordenadasGPSdeviceGSM(lsobjCoordenadasAntenasGSM);

            if (objCoordenadaGps != null) 
            {
                objGPSData.dbLatitud = objCoordenadaGps.dbLatitud;
                objGPSData.dbLongitud = objCoordenadaGps.dbLongitud;
                objGPSData.enTipoLecturaDatos = TipoLectura.Gsm;
            }
            else
            {
                objGPSData = null;
            }

            return objGPSData;
        }

        /// <summary>
        /// Accepts a frame when field 5 or field 7 (the raw latitude and longitude that
        /// obtenerCoordenadas reads) parses to a non-zero number; only both being exactly zero is
        /// rejected. Parsing uses the current culture and is not caught, so a non-numeric field
        /// throws FormatException to the caller.
        /// </summary>
        public bool verificarDatosRecibidos(string[] strDatosRecibidos)
        {
            double dbLatitudAveriguada = Convert.ToDouble(strDatosRecibidos[5]);
            double dbLongitudAveriguada = Convert.ToDouble(strDatosRecibidos[7]);

            if ((dbLatitudAveriguada != 0) || (dbLongitudAveriguada != 0) )
            {
                CLogger.Append( "Datos GPS Correctos ", CLogger.INFO);
                return (true);
            }
            else
            {
                CLogger.Append( "Datos GPS Incorrectos (" + strDatosRecibidos[5] + "," + strDatosRecibidos[7] + ")", CLogger.INFO);
                return (false);
            }
        }

        /// <summary>
        /// Converts an Android position report. Lat and Lng are cut or padded by padToRigth, their
        /// point becomes a comma, and they are parsed with the current culture. The modified texts
        /// are written back to the parameter object, so the caller sees them. The timestamp comes
        /// from the server's local clock in the form HH:mm:ss dd-MM-yyyy, not from the device.
        /// </summary>
        public RalleTia.ar.com.jalnedor.DatosGPS ObtenerDatosGpsAndroid(DataMockAndroidGps gpsDataAndroidParam)
        {
            DatosGPS objGPSData = new DatosGPS();
            // Nine characters keep only part of a long value: "-12.3456789" is cut to "-12.34567"
            // before parsing.
            gpsDataAndroidParam.Lat = padToRigth(gpsDataAndroidParam.Lat, "0");
            gpsDataAndroidParam.Lat = gpsDataAndroidParam.Lat.Replace(".", ",");
            objGPSData.dbLatitud = Convert.ToDouble(gpsDataAndroidParam.Lat);

            gpsDataAndroidParam.Lng = padToRigth(gpsDataAndroidParam.Lng, "0");
            gpsDataAndroidParam.Lng = gpsDataAndroidParam.Lng.Replace(".", ",");
            objGPSData.dbLongitud = Convert.ToDouble(gpsDataAndroidParam.Lng);

            CLogger.Append("Latitud Android FINAL:" + objGPSData.dbLatitud.ToString(), CLogger.INFO);
            CLogger.Append("Longitud Android FINAL:" + objGPSData.dbLongitud.ToString(), CLogger.INFO);

            objGPSData.strIdCode = gpsDataAndroidParam.Id;
            objGPSData.strImei = gpsDataAndroidParam.IMEI;
            objGPSData.strSpeed = gpsDataAndroidParam.Spe;
            objGPSData.Email = gpsDataAndroidParam.Mail;
            objGPSData.strGPSTimeDate = (System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + System.DateTime.Now.Second.ToString().PadLeft(2, '0') + " " + System.DateTime.Now.Day.ToString().PadLeft(2, '0') + "-" + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "-" + System.DateTime.Now.Year.ToString().PadLeft(2, '0'));

            return objGPSData;
        }

        /// <summary>
        /// Same conversion as ObtenerDatosGpsAndroid for the Google Play report type. Any
        /// exception, such as a FormatException from parsing or a NullReferenceException in
        /// padToRigth for a null Lat or Lng, reaches the caller.
        /// </summary>
        public RalleTia.ar.com.jalnedor.DatosGPS obtenerDatosGPSAndroidGooglePlay(DataMockAndroidForGooglePlay objGPSDataAndroid)
        {
            DatosGPS objGPSData = new DatosGPS();
            try
            {
                objGPSDataAndroid.Lat = padToRigth(objGPSDataAndroid.Lat, "0");
                objGPSDataAndroid.Lat = objGPSDataAndroid.Lat.Replace(".", ",");
                objGPSData.dbLatitud = Convert.ToDouble(objGPSDataAndroid.Lat);

                objGPSDataAndroid.Lng = padToRigth(objGPSDataAndroid.Lng, "0");
                objGPSDataAndroid.Lng = objGPSDataAndroid.Lng.Replace(".", ",");
                objGPSData.dbLongitud = Convert.ToDouble(objGPSDataAndroid.Lng);

                CLogger.Append("Latitud Android FINAL:" + objGPSData.dbLatitud.ToString(), CLogger.INFO);
                CLogger.Append("Longitud Android FINAL:" + objGPSData.dbLongitud.ToString(), CLogger.INFO);

                objGPSData.strIdCode = objGPSDataAndroid.Id;
                objGPSData.strImei = objGPSDataAndroid.IMEI;
                objGPSData.strSpeed = objGPSDataAndroid.Spe;
                objGPSData.Email = objGPSDataAndroid.Mail;
                objGPSData.strGPSTimeDate = (System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + System.DateTime.Now.Second.ToString().PadLeft(2, '0') + " " + System.DateTime.Now.Day.ToString().PadLeft(2, '0') + "-" + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "-" + System.DateTime.Now.Year.ToString().PadLeft(2, '0'));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objGPSData;
        }

        public DataMockAndroidGps deserializarMensajeJson(string strMensajeDelDispositivo)
        { 
            DataMockAndroidGps gpsDataAndroid = new DataMockAndroidGps();

            
            return gpsDataAndroid;

        }
        /// <summary>
        /// Converts the raw latitude and longitude with ConvertirCoordenadas.ConverCoordenadas. It
        /// then negates the latitude only for exactly "S" and the longitude only for exactly "W".
        /// Any other text, including lower-case letters, leaves the value as returned. Conversion
        /// errors are rethrown to the caller.
        /// </summary>
        public CoordenadaGps obtenerCoordenadas(string strLatitudCrudaParam, string strNorteSur, string strLongitudCrudaParam, string strEsteOeste)
        {
            CoordenadaGps objCoordenadaGPSParam = new CoordenadaGps();
            try
            {
                objCoordenadaGPSParam = ConvertirCoordenadas.ConverCoordenadas(strLatitudCrudaParam, strLongitudCrudaParam);

                if (string.Compare(strNorteSur, "S") == 0)
                {
                    objCoordenadaGPSParam.dbLatitud = objCoordenadaGPSParam.dbLatitud * (-1);
                }

                if (string.Compare(strEsteOeste, "W") == 0)
                {
                    objCoordenadaGPSParam.dbLongitud = objCoordenadaGPSParam.dbLongitud * (-1);
                }
                CLogger.Append("Coordenadas:" + objCoordenadaGPSParam.dbLatitud.ToString() + objCoordenadaGPSParam.dbLongitud.ToString(), CLogger.INFO);
                return objCoordenadaGPSParam;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Registers a new client, a device and a record linking them, through three web service
        /// calls that must run in this order. The first returns the user id, the second the device
        /// id, and the third needs both. Each failure is rethrown as an Exception naming the step
        /// and the user, and records made by earlier calls are not removed here. Returns true once
        /// all three succeed; it never returns false.
        /// </summary>
        public bool boAgregarPosibleUsuarioNuevo(string strUser, string strPass, string strMail, string strImei)
		{
			JalnedorWebService objServicioJalneDor = new JalnedorWebService();
			Equipo objEquipoCaballo = new Equipo();
			Caballo objCaballo = new Caballo();
			Cliente objClienteNuevoCaballo = new Cliente();
			
			// The user name also fills the name and surname fields; when called from
			// sendMailDatosdeUsuarioNuevo, strUser is the mail address and strPass the generated
			// password.
			objClienteNuevoCaballo.strUsuario = strUser;
			objClienteNuevoCaballo.strNombre = strUser;
			objClienteNuevoCaballo.strApelido = strUser;				
			objClienteNuevoCaballo.strPassword = strPass;
			objClienteNuevoCaballo.strMail = strMail;
			// Fixed default centre coordinates, the same pair later used as the linked record's
			// initial position.
			objClienteNuevoCaballo.strLatitudCent = "-34.6037232";
			objClienteNuevoCaballo.strLongitudCent = "-58.3815931";
			objClienteNuevoCaballo.strPrimaryPhone = "0";
            objClienteNuevoCaballo.ActivaPorPrimeraVez = true;
			
			try
			{
				objClienteNuevoCaballo.intIdUsuario = objServicioJalneDor.AgregarCeloso(objClienteNuevoCaballo);
			}               
			catch(Exception expUsuario)			
			{
				throw new Exception("NO SE PUDO AGREGAR CLIENTE: " + strUser + " - " + expUsuario.Message);
			}                            
			
			// Device fields other than the IMEI are fixed values; sendMailDatosdeUsuarioNuevo
			// passes "0" as the IMEI too.
			objEquipoCaballo.strSimCodArea = "011";
			objEquipoCaballo.strTelefono = "0";
			objEquipoCaballo.inCantidadDeReparaciones = 0;
			objEquipoCaballo.dtFechaInstalacion = DateTime.Now;
			objEquipoCaballo.enumOperador = Operador.Personal;
			objEquipoCaballo.strCodeID = "0";
			objEquipoCaballo.strCodeStatus = "0";
			objEquipoCaballo.strUnitNumber = "0";
			objEquipoCaballo.strUnitVersion = "0";
			objEquipoCaballo.strNivelDeBateria = "0";
			objEquipoCaballo.strOtraFuncionalidad = "0";
			objEquipoCaballo.strIMEI = strImei;
			
			try
			{
			                                                                         
				objEquipoCaballo.inIDEquipo = objServicioJalneDor.AgregarCelularCelado(objEquipoCaballo);                                                                                                                                                                    
			}
			catch(Exception expEquipCelado)			
			{
				throw new Exception("NO SE PUDO AGREGAR EQUIPO CELADO: " + strUser + " - " + expEquipCelado.Message);
			}
			
			// Only the two ids from the earlier calls are set on fresh nested Cliente and Equipo
			// objects; the other fields of those objects are not filled.
			objCaballo.objCliente = new Cliente();
			objCaballo.objEquipoCaballo = new Equipo();
			objCaballo.objCliente.intIdUsuario = objClienteNuevoCaballo.intIdUsuario;
            objCaballo.objEquipoCaballo.inIDEquipo = objEquipoCaballo.inIDEquipo;
			objCaballo.strNombre = "Celado";
            objCaballo.Habilitado = true;
			objCaballo.objPosicion = new Coordenada();
			objCaballo.objPosicion.strLatitud = "-34.6037232";
			objCaballo.objPosicion.strLongitud = "-58.3815931";
			objCaballo.dtUltimaActualizacion = DateTime.Now;
			objCaballo.enumRazaCaballo = RazaCaballo.Desconocida;
			objCaballo.enumCategoriaCaballo = CategoriaCaballo.Desconocida;

			try
			{
				objServicioJalneDor.AgregarCelado(objCaballo);
			}
			catch(Exception expCaballoCelado)			
			{
				throw new Exception("NO SE PUDO AGREGAR CELADO: " + strUser + " - " + expCaballoCelado.Message);
			}
			return true;
		}

        /// <summary>
        /// Returns the first external-platform entry whose mail equals strMailCliente by exact,
        /// case-sensitive string equality, or null when none matches. ListMailsExternos rebuilds
        /// the list on every call.
        /// </summary>
        public DatosPlataformaExt IsUsuarioPropio(string strMailCliente)
        {
            ListMailsExternos objListMailsExternos = new ListMailsExternos();
            List<DatosPlataformaExt> lstUsrPlatExtAuto = new List<DatosPlataformaExt>();
            
            lstUsrPlatExtAuto = objListMailsExternos.CrearListMailsExternos();

            foreach ( DatosPlataformaExt objDPExt in lstUsrPlatExtAuto )
            {
                if( objDPExt.strMailsExt == strMailCliente)
                {
                    return (objDPExt);
                }
            }
            return null;
        }

        /// <summary>
        /// Opens a TCP connection to the entry's host and port, builds a frame for its frame type,
        /// writes it as ASCII and closes the connection. The TcpClient constructor already
        /// connects, so an unreachable host throws SocketException from the first line, outside the
        /// catch below. Only eTK102 produces a full frame; eTK101 and ePT35 send a single space,
        /// and any other type throws.
        /// </summary>
        public Boolean EnviarDatosPlataformaExterna(DatosPlataformaExt objDPExt, DataMockAndroidGps objGPSAndroidData)
        {
            TcpClient objTcpClient = new TcpClient( objDPExt.strIpDestPlatExt, objDPExt.inPuertoPlatExt);
            string strStringTK102Sender;

            if (objDPExt.eTipoTrama == TipoTramaExt.eTK102)
            {
                strStringTK102Sender = FormatearParaTK102(
                    objGPSAndroidData.IMEI,
                    objGPSAndroidData.Lat,
                    objGPSAndroidData.Lng,
                    objGPSAndroidData.Spe,
                    objGPSAndroidData.Alt);
            }
            else if (objDPExt.eTipoTrama == TipoTramaExt.eTK101)
            {
                strStringTK102Sender = " ";
            }
            else if (objDPExt.eTipoTrama == TipoTramaExt.ePT35)
            {
                strStringTK102Sender = " ";
            }
            else
            {
                throw new Exception("No existe tipo de dispositivo a formatear - ERROR");
            }

            // ASCII encoding turns any non-ASCII character, for instance in the IMEI text, into
            // '?'.
            Byte[] bDataTK102Enviar = System.Text.Encoding.ASCII.GetBytes(strStringTK102Sender);

            // ArgumentNullException and SocketException from sending are only logged and the
            // method still returns true, so the result does not confirm delivery.
            try
            {
                NetworkStream objNetworkStream = objTcpClient.GetStream();
                objNetworkStream.Write(bDataTK102Enviar, 0, bDataTK102Enviar.Length);
                CLogger.Append("MENSAJE TK102 ENVIADO: " + strStringTK102Sender, CLogger.INFO);


            }
            catch (ArgumentNullException expArg)
            {
                CLogger.Append("ArgumentNullException: " + expArg, CLogger.INFO);
            }
            catch (SocketException expSocket)
            {
                CLogger.Append("SocketException: " + expSocket, CLogger.INFO);
            }
            finally
            {
                // Runs after a successful write and after either caught exception, releasing the
                // connection in both cases.
                objTcpClient.Close();
            }
            return true;
        }

        /// <summary>
        /// Builds a comma-separated TK102 text frame from an Android position. The frame holds a
        /// yyMMddHHmmss timestamp from the server clock, the latitude and longitude in
        /// degree-minute text with separate hemisphere letters, the speed and altitude as received,
        /// and fixed literals for the remaining fields.
        /// </summary>
        public string FormatearParaTK102(string strIMEI, string strLatitud, string strLongitud, string strSpeed, string strAltitud)
        {
            string strMensajeTK102;
            
            string[] straListFecha = new string[6];
            // A four-digit year plus five two-digit parts makes 14 characters; the Substring below
            // drops the first two year digits, leaving 12 in yyMMddHHmmss order.
            straListFecha[0] = System.DateTime.Now.Year.ToString();
            straListFecha[1] = padToLeftDATE(System.DateTime.Now.Month.ToString(), "0");
            straListFecha[2] = padToLeftDATE(System.DateTime.Now.Day.ToString(), "0");
            straListFecha[3] = padToLeftDATE(System.DateTime.Now.Hour.ToString(), "0");
            straListFecha[4] = padToLeftDATE(System.DateTime.Now.Minute.ToString(), "0");
            straListFecha[5] = padToLeftDATE(System.DateTime.Now.Second.ToString(), "0"); 
            
            string strDate;
            strDate = string.Join("", straListFecha);
            strDate = strDate.Substring(2, strDate.Count() - 2);

            string strBlankToNull = "";

            string strGPSSignalLatitud;
            string strGPSSignalLongitud;

            strGPSSignalLatitud = this.strProcesarLatitudChina(strLatitud);
            strGPSSignalLongitud = this.strProcesarLongitudChina(strLongitud);

            string strGPSSignalIdentify = "";

            string StrGpsEjeLat;
            string StrGpsEjeLong;
            string strMCC = "";
            string strMNC = "";
            string strLAC = "";
            string strCellID = "";
            string strREALTIMEMILEAGEstatus = "";
            string strOilElectricityAnalogstatus = "";

            // The hemisphere letters come from the sign of the original texts, because the
            // Procesar methods drop the minus sign.
            StrGpsEjeLat = this.strConseguirEjeLat(strLatitud);
            StrGpsEjeLong = this.strConseguirEjeLong(strLongitud);

            // Fixed literals, not taken from the device or from any parameter.
            strMCC = "124";
            strMNC = "27873";
            strLAC = "722";
            strCellID = "34";
            strREALTIMEMILEAGEstatus = "0038";
            strOilElectricityAnalogstatus = "0111";

            // strDate.Substring(0, 6) repeats just the yyMMdd part in the later date field.
            strMensajeTK102 = strDate + "," + strBlankToNull + ",GPRMC," + strGPSSignalIdentify + ",A," + strGPSSignalLatitud + "," +
                                StrGpsEjeLat + "," + strGPSSignalLongitud + "," + StrGpsEjeLong + ",0.65," + strSpeed + "," +
                                strDate.Substring(0, 6) + ",,,A*61,F,,imei:" + strIMEI + ",04," + strAltitud + ",F:3.89V,0," +
                                strMCC + "," + strMNC + "," + strLAC + "," + strCellID + "," + strREALTIMEMILEAGEstatus + "," +
                                strOilElectricityAnalogstatus;
            return strMensajeTK102;
        }

        /// <summary>
        /// Turns a signed decimal-degree latitude text into an unsigned DDMM.mmmm text: whole
        /// degrees padded to two digits, then the fraction times 60 as minutes. For -14.22234 the
        /// sign is dropped, 14 stays as degrees, and 0.22234 × 60 ≈ 13.3404 minutes, giving about
        /// "1413.3404", which formatearLenghtLongLatChina fits to nine characters. The text needs a
        /// '.' and at least two fractional digits, or Split or Substring throws; errors are logged
        /// and rethrown.
        /// </summary>
        public string strProcesarLatitudChina(string strLatitudNorm)
        {
            //Primero tengo que ver si es negativo
            try
            {
                if (strLatitudNorm.Substring(0, 1) == "-")
                {
                    strLatitudNorm = strLatitudNorm.Substring(1, strLatitudNorm.Length - 1);
                    //-14.22234
                    string[] strLatitudSpli = strLatitudNorm.Split('.'); //14
                    int inLatEnt = Convert.ToInt32(strLatitudSpli[0]);
                    double dbLatDec1 = Convert.ToDouble(strLatitudSpli[1].Substring(0, 2)); //22
                    double dbLatDec2 = Convert.ToDouble(strLatitudSpli[1].Substring(2, strLatitudSpli[1].Length - 2));//234
                    // The digits are joined with a comma, so parsing them and splitting the result
                    // on ',' both depend on a comma-decimal culture. Minutes are printed with at
                    // least one decimal, so a whole-minute result still has its [1].
                    string strDecimal = dbLatDec1.ToString("0") + "," + strLatitudSpli[1].Substring(2, strLatitudSpli[1].Length - 2);

                    // The first two fractional digits and the rest are joined, so "22234" becomes
                    // 22.234, and dividing by 100 restores 0.22234 degrees. A leading zero lost by
                    // ToString("0") does no harm: "0512" gives 5.12, then 0.0512 after the
                    // division.
                    dbLatDec1 = ((Convert.ToDouble(strDecimal)) / 100) * 60;
                    strLatitudSpli = dbLatDec1.ToString("0.0##############").Split(',');

                    string strZero;
                    if (inLatEnt.ToString().Length == 2)
                    {
                        strZero = inLatEnt.ToString();
                    }
                    else if (inLatEnt.ToString().Length == 1)
                    {
                        strZero = inLatEnt.ToString();
                        strZero = "0" + strZero;
                    }
                    else
                    {
                        strZero = inLatEnt.ToString();
                    }

                    // Minutes are padded to two digits. Latitude 5.0512 gives degrees "05" and
                    // about 3.072 minutes, written "03.072", so "0503.072"; at eight characters,
                    // formatearLenghtLongLatChina then lengthens it with zeros.
                    strLatitudNorm = strZero + strLatitudSpli[0].PadLeft(2, '0') + "." + strLatitudSpli[1];
                    strLatitudNorm = formatearLenghtLongLatChina(strLatitudNorm, 9);
                    return strLatitudNorm;
                }
                else
                {
                    //14.22234
                    string[] strLatitudSpli = strLatitudNorm.Split('.'); //14
                    // Same steps as the negative branch, starting from the text as given.
                    int inLatEnt = Convert.ToInt32(strLatitudSpli[0]);
                    double dbLatDec1 = Convert.ToDouble(strLatitudSpli[1].Substring(0, 2)); //22
                    double dbLatDec2 = Convert.ToDouble(strLatitudSpli[1].Substring(2, strLatitudSpli[1].Length - 2));//234
                    string strDecimal = dbLatDec1.ToString("0") + "," + strLatitudSpli[1].Substring(2, strLatitudSpli[1].Length - 2);

                    dbLatDec1 = ((Convert.ToDouble(strDecimal))/100) * 60 ;
                    strLatitudSpli = dbLatDec1.ToString("0.0##############").Split(',');


                    string strZero;
                    if (inLatEnt.ToString().Length == 2)
                    {
                        strZero = inLatEnt.ToString();
                    }
                    else if (inLatEnt.ToString().Length == 1)
                    {
                        strZero = inLatEnt.ToString();
                        strZero = "0"+strZero;
                    }
                    else if (inLatEnt.ToString().Length == 0)
                    {
                        strZero = inLatEnt.ToString();
                        strZero = "00" + strZero;
                    }
                    else
                    {
                        strZero = inLatEnt.ToString();
                    }


                    strLatitudNorm = strZero + strLatitudSpli[0].PadLeft(2, '0') + "." + strLatitudSpli[1];
                    strLatitudNorm = formatearLenghtLongLatChina(strLatitudNorm, 9);
                    return strLatitudNorm;
                    
                }
            }
            catch (Exception exGrave)
            {
                CLogger.Append("Excepcion Convert Latitud: " + exGrave.Message, CLogger.ERROR);
                throw exGrave;
            }
        }

        /// <summary>
        /// Longitude counterpart of strProcesarLatitudChina, with three-digit degrees and a
        /// ten-character result. For example, -65.12346 becomes about "06507.4076": 65 is padded to
        /// "065", and 0.12346 × 60 ≈ 7.4076 minutes is padded to "07". It relies on the same
        /// comma-decimal parsing and splitting, and needs a '.' and at least two fractional digits.
        /// </summary>
        public string strProcesarLongitudChina(string strLongNorm)
        {
            try
            {
                if (strLongNorm.Substring(0, 1) == "-")
                {
       
                    strLongNorm = strLongNorm.Substring(1, strLongNorm.Length - 1);
                    string[] strLongSpli = strLongNorm.Split('.');
                    int inLongEnt = Convert.ToInt32(strLongSpli[0]);

                    double dbDecimal = Convert.ToDouble(strLongSpli[1].Substring(0, 2));
                    double dbDecimal1 = Convert.ToDouble(strLongSpli[1].Substring(2, strLongSpli[1].Length - 2));
                    string strDecimalConcat = dbDecimal.ToString("0") + "," + strLongSpli[1].Substring(2, strLongSpli[1].Length - 2);
                    dbDecimal = ((Convert.ToDouble(strDecimalConcat)) / 100) * 60;

                    strLongSpli = dbDecimal.ToString("0.0##############").Split(',');

                    string strZero;
                    // Degrees are padded to three digits, so 5 becomes "005" and 65 becomes "065";
                    // three-digit values stay as they are.
                    if (inLongEnt.ToString().Length == 3)
                    {
                        strZero = inLongEnt.ToString();
                    }
                    else if (inLongEnt.ToString().Length == 2)
                    {
                        strZero = inLongEnt.ToString();
                        strZero = "0" + strZero;
                    }
                    else if (inLongEnt.ToString().Length == 1)
                    {
                        strZero = inLongEnt.ToString();
                        strZero = "00"+ strZero;
                    }
                    else if (inLongEnt.ToString().Length == 0)
                    {
                        strZero = inLongEnt.ToString();
                        strZero = "000" + strZero;
                    }
                    else
                    {
                        strZero = inLongEnt.ToString();
                    }


                    strLongNorm = strZero + strLongSpli[0].PadLeft(2, '0') + "." + strLongSpli[1];
                    strLongNorm = formatearLenghtLongLatChina(strLongNorm, 10);
                    return strLongNorm;
                }
                else
                {
                    //14.22234
                    string[] strLongSpli = strLongNorm.Split('.');
                    int inLongEnt = Convert.ToInt32(strLongSpli[0]);

                    double dbDecimal = Convert.ToDouble(strLongSpli[1].Substring(0, 2));
                    double dbDecimal1 = Convert.ToDouble(strLongSpli[1].Substring(2, strLongSpli[1].Length - 2));
                    string strDecimalConcat = dbDecimal.ToString("0") + "," + strLongSpli[1].Substring(2, strLongSpli[1].Length - 2);
                    dbDecimal = ((Convert.ToDouble(strDecimalConcat)) / 100) * 60;

                    strLongSpli = dbDecimal.ToString("0.0##############").Split(',');

                    
                    string strZero;
                    if (inLongEnt.ToString().Length == 3)
                    {
                        strZero = inLongEnt.ToString();
                    }
                    else if (inLongEnt.ToString().Length == 2)
                    {
                        strZero = inLongEnt.ToString();
                        strZero = "0" + strZero;
                    }
                    else if (inLongEnt.ToString().Length == 1)
                    {
                        strZero = inLongEnt.ToString();
                        strZero = "00" + strZero;
                    }
                    else if (inLongEnt.ToString().Length == 0)
                    {
                        strZero = inLongEnt.ToString();
                        strZero = "000" + strZero;
                    }
                    else
                    {
                        strZero = inLongEnt.ToString();
                    }

                    strLongNorm = strZero + strLongSpli[0].PadLeft(2, '0') + "." + strLongSpli[1];
                    strLongNorm = formatearLenghtLongLatChina(strLongNorm, 10);
                    return strLongNorm;
                }
            }
            catch (Exception exGrave)
            {
                CLogger.Append("Excepcion Convert Latitud: " + exGrave.Message, CLogger.ERROR);
                throw exGrave;
            }
        }
        
        /// <summary>
        /// Fits a text to inCantLength. Equal length is returned as is, and a longer text is cut to
        /// the first inCantLength characters. A shorter one gets (inCantLength − length + 1) zeros
        /// appended, so "1415.0" with 9 becomes "1415.00000", ten characters.
        /// </summary>
        public string formatearLenghtLongLatChina(string strLengChina, int inCantLength)
        {

            if (strLengChina.Length == inCantLength)
            {
                return strLengChina;
            }
            else 
            {
                if (strLengChina.Length > inCantLength)
                {
                    strLengChina = strLengChina.Substring(0, inCantLength);
                    return strLengChina;
                }
                else
                {
                    int inDif = inCantLength - strLengChina.Length;
                    for (int i = 0; i <= inDif; i++)
                    {
                        strLengChina = strLengChina + "0";
                    }
                    return strLengChina;
                }
            }
        }

        /// <summary>
        /// Returns "W" for a text starting with '-' and "E" otherwise, so zero counts as east; an
        /// empty text throws ArgumentOutOfRangeException from Substring.
        /// </summary>
        public string strConseguirEjeLong(string strLongi)
        {
            if (strLongi.Substring(0, 1) == "-")
            {
                return "W";
            }
            else
            {
                return "E";
            }
        }

        /// <summary>
        /// Returns "S" for a leading '-' and "N" otherwise, with the same zero and empty-text
        /// behaviour as strConseguirEjeLong.
        /// </summary>
        public string strConseguirEjeLat(string strLatit)
        {
            if (strLatit.Substring(0, 1) == "-")
            {
                return "S";
            }
            else
            {
                return "N";
            }
        }

        

        /// <summary>
        /// Creates web credentials for a mail address. It generates a password, builds the message
        /// with the flyer builder, and mails it first to the user and then to a fixed notification
        /// address. It then records a transaction of type "0001" and finally registers the account
        /// through boAgregarPosibleUsuarioNuevo. Every failing step rethrows, so a mail that cannot
        /// be sent stops the flow before the transaction and the account exist; a failure after the
        /// first mail leaves credentials that were sent but never registered.
        /// </summary>
        public Boolean sendMailDatosdeUsuarioNuevo(string strMailNuevoUser)
        {
            string[] strSMTPConfig = new string[5];
            string strCuerpoDatosFlyer, strClienteMail, strContrasenia;
            Transaccion objTransac = new Transaccion();
            Flyers objFly = new Flyers();
            JalnedorWebService objHTWebService = new JalnedorWebService();
            ControlHorseData objCHD = new ControlHorseData();
            RNGCryptoServiceProvider objRan = new RNGCryptoServiceProvider();
            CLogger.Append("CREAR NUEVO USUARIO: " + strMailNuevoUser, CLogger.INFO);
            try
            {

                byte[] bRnd = new byte[8];
                objRan.GetBytes(bRnd);
                // The password is "C", the current year and eighteen random digits, so that it
                // can't be guessed.
                long inRnd = 100000000000000000 + (long)(BitConverter.ToUInt64(bRnd, 0) % 900000000000000000);
                // With a four-digit year the password is 1 + 4 + 18 = 23 characters.
                strContrasenia = "C" + System.DateTime.Today.Year.ToString() + inRnd.ToString();
                CLogger.Append("Enviando Mail de Activacion USUARIO WEBS to: " + strMailNuevoUser, CLogger.INFO);
                // Email code
                strSMTPConfig[0] = "smtp.gmail.com";
                strSMTPConfig[1] = "587";
                strSMTPConfig[2] = strMailNuevoUser;
                strClienteMail = strMailNuevoUser;

                CLogger.Append("Password generada para: " + strMailNuevoUser, CLogger.INFO);

                strCuerpoDatosFlyer = objFly.strArmarFlyerDatosUsuarioyPago(strClienteMail, strContrasenia  );

                CLogger.Append("Mensaje de Mail: " + strMailNuevoUser, CLogger.INFO);
                #region ENVIAR MAIL AL CLIENTE
                try
                {
                    SimpleAsynchronousExample.MailGmailHTML(strSMTPConfig, "Datos Usuario", "avisos@mail.example", strCuerpoDatosFlyer);
                }
                catch (Exception expCorreoNoEnviado)
                {
                    CLogger.Append("NO SE PUDO ENVIAR EL MAIL: " + strMailNuevoUser + " - ERROR: " + expCorreoNoEnviado.Message, CLogger.ERROR);
                    throw expCorreoNoEnviado;
                }
                #endregion
                #region IMPORTANTE PARA RECIBIR COPIA DE LOS MAILS QUE SE ENVIAN
                // The same message goes to the fixed notification address, and only after the
                // user's mail succeeded.
                strSMTPConfig[2] = "avisos@mail.example";
                try
                {
                    SimpleAsynchronousExample.MailGmailHTML(strSMTPConfig, "Datos Usuario Copia", "avisos@mail.example", strCuerpoDatosFlyer);
                }
                catch (Exception expCorreoNoEnviado)
                {
                    CLogger.Append("NO SE PUDO ENVIAR EL MAIL DE COPIA: " + strMailNuevoUser + " - ERROR: " + expCorreoNoEnviado.Message, CLogger.ERROR);
                    throw expCorreoNoEnviado;
                }
                #endregion
                // The transaction is recorded before the account is created, so it remains even if
                // registration then throws.
                objTransac.Tipo = "0001";
                objTransac.InfoAdicional1 = "Mail: " + strMailNuevoUser;
                objHTWebService.AgregarTransaccion(objTransac);

                // boAgregarPosibleUsuarioNuevo uses no instance state, so the separate instance
                // behaves like this one; the mail is passed as both user name and mail address,
                // and "0" as the IMEI.
                if (objCHD.boAgregarPosibleUsuarioNuevo(strClienteMail, strContrasenia, strClienteMail, "0"))
                {
                    CLogger.Append("NUEVO CLIENTE USUARIO AGREGADO CORRECTAMENTE. USER: " + strMailNuevoUser, CLogger.INFO);
                }
                else
                {
                    CLogger.Append("ERROR AL AGREGAR NUEVO CLIENTE USUARIO: " + strMailNuevoUser, CLogger.ERROR);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Supplies the external platform entries that IsUsuarioPropio matches by mail, each with a
        /// destination host, port and frame type; the host values come from literals and from the
        /// ipPlataformaExterna app setting read through ConfigurationManager.
        /// </summary>
        public class ListMailsExternos
        {
            public List<DatosPlataformaExt> CrearListMailsExternos()
            {
                DatosPlataformaExt objDPExt = new DatosPlataformaExt();
                List<DatosPlataformaExt> lstDPExt = new List<DatosPlataformaExt>();

                objDPExt.strMailsExt = "cliente.externo@mail.example";
                objDPExt.strIpDestPlatExt = "";
                objDPExt.inPuertoPlatExt = 7095;
                objDPExt.eTipoTrama = TipoTramaExt.eTK102;
                lstDPExt.Add(objDPExt);
                objDPExt.strMailsExt = "UsuarioExterno";
                objDPExt.strIpDestPlatExt = System.Configuration.ConfigurationManager.AppSettings["ipPlataformaExterna"];
                objDPExt.inPuertoPlatExt = 5123;
                objDPExt.eTipoTrama = TipoTramaExt.eTK102;
                lstDPExt.Add(objDPExt);


                return (lstDPExt);
            }

        }

        /// <summary>
        /// Appends an address to strMailListaNegra. The array grows by one slot whenever it is
        /// full, so each append copies the existing entries. Duplicates are stored again, and the
        /// result is always true.
        /// </summary>
        public bool boAgregarMailUsuarioEnviado(string strMailNuevoUser)
        {
            if (inContLN >= strMailListaNegra.Length)
            {
                Array.Resize(ref strMailListaNegra, inContLN + 1);
            }
            strMailListaNegra[inContLN] = strMailNuevoUser;
            inContLN++; 
            return true;
        }

        /// <summary>
        /// Returns false when the address is already in strMailListaNegra and true when it is not.
        /// Matching is exact and case-sensitive, and every entry scanned before a match is logged.
        /// </summary>
        public bool boMailYaFueEnviado(string MailRev)
        {
            foreach (string strTemp in strMailListaNegra)
            {
                CLogger.Append("MAIL EN LISTA NEGRA: " + strTemp, CLogger.INFO);
                if (MailRev == strTemp)
                {
                    return false;
                }
            }
            CLogger.Append("NO ESTA EN LA LISTA NEGRA EL MAIL: " + MailRev, CLogger.INFO);
            return true;
        }
        
    }
  
}
