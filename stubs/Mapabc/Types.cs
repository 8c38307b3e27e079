// Stand-in for the Mapabc Silverlight map API (assembly Mapabc.SilverLight.API, not served; a
// map renderer): the points, bounds, markers, tips and event args that SeldeNia uses.
using System;
using System.Globalization;

namespace Com.Mapabc.Maps.Api.BaseTypes
{
    public class MLngLat
    {
        public MLngLat(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Longitude.
        /// </summary>
        public double X { get; private set; }

        /// <summary>
        /// Latitude.
        /// </summary>
        public double Y { get; private set; }

        public override string ToString()
        {
            return X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class MLngLatBounds
    {
        public MLngLatBounds(double minX, double minY, double maxX, double maxY)
        {
            SouthWest = new MLngLat(minX, minY);
            NorthEast = new MLngLat(maxX, maxY);
        }

        public MLngLat NorthEast { get; private set; }
        public MLngLat SouthWest { get; private set; }

        public override string ToString()
        {
            return SouthWest + " to " + NorthEast;
        }
    }
}

namespace Com.Mapabc.Maps.Api.Overlays
{
    using Com.Mapabc.Maps.Api.BaseTypes;

    public class MTip
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class MMarker
    {
        public MMarker(MLngLat position)
        {
            Position = position;
        }

        public MLngLat Position { get; private set; }
        public string IconURL { get; set; }
        public double IconWidth { get; set; }
        public double IconHeight { get; set; }
        public bool CanShowTip { get; set; }
        public MTip Tip { get; set; }
    }
}

namespace Com.Mapabc.Maps.Api.Events
{
    using Com.Mapabc.Maps.Api.BaseTypes;

    public class MapEventArgs : EventArgs
    {
    }

    public class MapMouseEventArgs : MapEventArgs
    {
        public MapMouseEventArgs(MLngLat centerXY)
        {
            CenterXY = centerXY;
        }

        /// <summary>
        /// The point clicked.
        /// </summary>
        public MLngLat CenterXY { get; private set; }
    }
}
