/*
 * Plain data holder for a position report plus account fields. Every value, coordinates included,
 * is kept as an unparsed string. No member checks or converts anything.
 */
namespace RalleTia.DataMocks
{
    public class DataMockAndroidForGooglePlay
    {
        public DataMockAndroidForGooglePlay()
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

        public string User
        {
            get;
            set;
        }
        /// <summary>
        /// User and Pass are the two fields this holder has beyond the GPS mock next to it. Both
        /// are stored exactly as assigned.
        /// </summary>
        public string Pass
        {
            get;
            set;
        }
    }
}
