/*
 * Holds one named geographic point: an alias, an address, a free-text description and longitude,
 * latitude and altitude as doubles, plus the Id inherited from CommonEntity. Nothing is validated
 * or defaulted beyond the language's own defaults, so unset strings are null and unset coordinates
 * are 0.
 */
namespace JalsaVik.LBS
{
    /// <summary>
    /// 一个坐标点
    /// </summary>
    public class GMark : CommonEntity
    {
        private string _markname;
        /// <summary>
        /// 坐标点别名
        /// </summary>
        public string MarkName
        {
            get { return _markname; }
            set { _markname=value; }
        }

        private string _address;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address=value; }
        }

        private string _description;
        /// <summary>
        /// 对坐标点的描述
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description=value; }
        }

        /// <summary>
        /// Stored exactly as given; no check against the ±180 range is made.
        /// </summary>
        private double _longitude;

        /// <summary>
        /// 该点的经度
        /// </summary>
        public double Longitude
        {
            get { return _longitude; }
            set { _longitude=value; }
        }

        /// <summary>
        /// Stored exactly as given; no check against the ±90 range is made.
        /// </summary>
        private double _latitude;
        /// <summary>
        /// 该点的纬度
        /// </summary>
        public double Latitude
        {
            get { return _latitude; }
            set { _latitude=value; }
        }

        private double _altitude;
        /// <summary>
        /// 该点的高度
        /// </summary>
        public double Altitude
        {
            get { return _altitude; }
            set { _altitude=value; }
        }
    }
}
