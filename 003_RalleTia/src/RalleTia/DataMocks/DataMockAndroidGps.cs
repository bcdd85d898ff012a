/*
 * Plain data holder for one position report with identifier, coordinates, altitude, speed, IMEI
 * and mail, all kept as raw strings exactly as assigned. It has no behavior beyond the
 * parameterless constructor and auto-properties.
 */
namespace RalleTia.DataMocks
{
    public class DataMockAndroidGps
    {
        public DataMockAndroidGps()
        {
        }

        public string Id
        {
            get;
            set;
        }

        public string Lat
        {
            get;
            set;
        }

        public string Lng
        {
            get;
            set;
        }
        public string Alt
        {
            get;
            set;
        }

        public string Spe
        {
            get;
            set;
        }

        public string IMEI
        {
            get;
            set;
        }

        public string Mail
        {
            get;
            set;
        }
    }
}
