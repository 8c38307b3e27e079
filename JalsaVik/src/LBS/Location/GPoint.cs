/*
 * Holds a point as longitude and latitude doubles, which default to (0, 0).
 */
namespace JalsaVik.LBS.Location
{
    public class GPoint
    {
        public GPoint() : this(0, 0)
        {
        }

        /// <summary>
        /// Takes longitude first, then latitude.
        /// </summary>
        public GPoint(double longitude, double latitude)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
        }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
