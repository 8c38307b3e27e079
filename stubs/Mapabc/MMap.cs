// Stand-in for the Mapabc Silverlight map (assembly Mapabc.SilverLight.API, not served; a map
// renderer): it draws nothing, keeps what the page sets and shows each change on the console.
using System;
using System.Collections.Generic;
using System.Windows;
using Com.Mapabc.Maps.Api.BaseTypes;
using Com.Mapabc.Maps.Api.Events;
using Com.Mapabc.Maps.Api.Overlays;

namespace Com.Mapabc.Maps.Api
{
    public class MMap : UIElement
    {
        private MLngLatBounds lngLatBounds;

        public MMap()
        {
            Loaded += (sender, e) => Map_Loaded?.Invoke(this, new MapEventArgs());
        }

        public event EventHandler<MapEventArgs> Map_Loaded;
        public event EventHandler<MapMouseEventArgs> Mouse_Click;

        public int Zoom { get; private set; }
        public MLngLat Center { get; private set; }
        public List<MMarker> Overlays { get; } = new List<MMarker>();

        public MLngLatBounds LngLatBounds
        {
            get { return lngLatBounds; }
            set
            {
                lngLatBounds = value;
                Show("bounds " + value);
            }
        }

        public void SetZoomAndCenter(int zoom, MLngLat center)
        {
            Zoom = zoom;
            Center = center;
            Show("zoom " + zoom + ", centre " + center);
        }

        public void AddOverlay(MMarker marker)
        {
            Overlays.Add(marker);
            Show("marker " + marker.Position + " icon " + marker.IconURL + " " + marker.IconWidth + "x" + marker.IconHeight
                + (marker.CanShowTip ? " tip " + marker.Tip.Title + " | " + marker.Tip.Content.Replace("\n", " ") : ""));
        }

        public void RemoveAllOverlays()
        {
            Overlays.Clear();
            Show("overlays removed");
        }

        public void CloseTip()
        {
            Show("tip closed");
        }

        /// <summary>
        /// What the plug-in does when the user clicks the map at a point.
        /// </summary>
        public void Click(MLngLat point)
        {
            Mouse_Click?.Invoke(this, new MapMouseEventArgs(point));
        }

        private static void Show(string change)
        {
            Console.WriteLine("[map] " + change);
        }
    }
}
