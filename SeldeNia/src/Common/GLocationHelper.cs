/*
 * Converts a location library point into the map API's longitude/latitude type, taking longitude
 * as X and latitude as Y.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using JalsaVik.LBS.Location;
using Com.Mapabc.Maps.Api.BaseTypes;

namespace SeldeNia.Common
{
    public class GLocationHelper
    {
        public static MLngLat GPointToMLngLat(GPoint gpoint)
        {
            return new MLngLat(gpoint.Longitude, gpoint.Latitude);
        }
    }
}
