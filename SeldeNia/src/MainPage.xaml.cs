/*
 * Shows a Silverlight map page that downloads titled positions from the hosting server and draws
 * them as markers. GetData builds a request URL from the page's own host.
 * wc_DownloadStringCompleted parses the reply through GetAddressList into the shared list. It then
 * either centres the map on a single position or fits the map to all of them, using SetExtent,
 * GetZoom and GetBuffer. The offsets in amendedLongitude and amendedLatitude are added to every
 * parsed coordinate, and isAmended picks the marker icon, so both buttons set these before GetData
 * reloads the data.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Com.Mapabc.Maps.Api.Events;
using Com.Mapabc.Maps.Api.Overlays;
using JalsaVik.LBS.Location;
using Com.Mapabc.Maps.Api.BaseTypes;
using System.Net;
using SeldeNia.Common;

namespace SeldeNia
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Holds the positions from the most recent download; each completed download clears and
        /// refills it.
        /// </summary>
        private List<GLocation> list = new List<GLocation>();
        /// <summary>
        /// Added to every parsed latitude. Button_Click resets it to zero and btnAmended_Click
        /// replaces it with user input.
        /// </summary>
        private double amendedLatitude = -0.002;
        /// <summary>
        /// Added to every parsed longitude, in the same way as amendedLatitude.
        /// </summary>
        private double amendedLongitude = 0.004;
        /// <summary>
        /// The last request URL, shown to the user when loading or parsing fails.
        /// </summary>
        string downLoadURL = string.Empty;
        /// <summary>
        /// True after the correction button has been pressed; DrawImage then uses a different
        /// marker icon.
        /// </summary>
        private bool isAmended = false;
        public MainPage()
        {
            // The zoom slider keeps mapZoomValue in step, which MoveTo callers parse as the zoom
            // level.
            InitializeComponent();
            // 绑定滚动条事件
            this.mapZoom.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slidermapZoom);

            // 地图加载成功后绑定添加标注事件

            map.Map_Loaded += new EventHandler<MapEventArgs>(Map_Loaded);
        }

        /// <summary>
        /// 获取图片的基本路径
        /// </summary>
        /// <returns></returns>
        private string GetBasePath()
        {
            string basePath = string.Empty;
            if (Application.Current.Host.Source.Port == 80)
            {
                basePath = string.Format("{0}://{1}/", Application.Current.Host.Source.Scheme,
                Application.Current.Host.Source.Host);
            }
            else
            {
                basePath = string.Format("{0}://{1}:{2}/", Application.Current.Host.Source.Scheme,
                Application.Current.Host.Source.Host, Application.Current.Host.Source.Port);
            }
            return basePath;
        }
        public void Map_Loaded(object obj, MapEventArgs args)
        {
            // Click handling is attached only once the map reports it has loaded.
            map.Mouse_Click += new EventHandler<MapMouseEventArgs>(Map_MouseClick);
        }
        private void wc_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                // Reading Result throws if the download failed, which sends control to the catch
                // block and shows the URL.
                string result = e.Result;
                if (!string.IsNullOrEmpty(result))
                {
                    string[] results = result.Split('|');
                    if (results != null)
                    {
                        // The old list is cleared and any open tip is closed before the new
                        // positions are parsed.
                        list.Clear();
                        map.CloseTip();
                        // The zoom typed into or set by the slider is used only when exactly one
                        // position comes back.
                        int zoom = int.Parse(this.mapZoomValue.Text);
                        list.AddRange(GetAddressList(result));
                        if (list.Count == 1)
                        {
                            // With zero positions the view is not moved, and with several the view
                            // is fitted instead.
                            MoveTo(list[0].Location.Longitude, list[0].Location.Latitude, zoom);
                        }
                        else if (list.Count > 1)
                        {
                            // Several positions get a bounding box padded by a zoom-dependent
                            // buffer. The zoom is then recomputed from the padded box and the map
                            // is centred on its midpoint.
                            MLngLatBounds mLngLatBounds = SetExtent(list, true);
                            this.map.LngLatBounds = mLngLatBounds;
                            int newZoom = GetZoom(mLngLatBounds.NorthEast, mLngLatBounds.SouthWest);
                            this.map.SetZoomAndCenter(newZoom, GetCenter(mLngLatBounds.NorthEast, mLngLatBounds.SouthWest));
                        }
                        DrawAddressList(list);
                    }
                }

            }
            catch (Exception)
            {
                // A malformed number in any record also lands here, after the list has already
                // been cleared.
                ShowError(downLoadURL);
            }
        }

        /// <summary>
        /// 获得坐标列表
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private IList<GLocation> GetAddressList(string result)
        {
            // Records are separated by '|'. With zero offsets, "A,121.5,31.2" gives a point at
            // 121.5, 31.2, and with the starting offsets it gives 121.504, 31.198.
            IList<GLocation> adlist = new List<GLocation>();
            if (!string.IsNullOrEmpty(result))
            {
                string[] results = result.Split('|');
                if (results != null)
                {
                    foreach (string ad in results)
                    {
                        // Each record is "title,longitude,latitude[,yyyyMMddHHmm]"; records with
                        // fewer than three fields are skipped.
                        string[] fields = ad.Split(',');
                        if (fields != null && fields.Length >= 3)
                        {
                            // Records without a usable fourth field are stamped with the current
                            // time.
                            DateTime dat = DateTime.Now;
                            if (fields.Length > 3)
                            {
                                try
                                {
                                    string createTime = fields[3];
                                    // The stamp is read as year, month, day, hour and minute from
                                    // fixed character positions. A short or invalid stamp throws,
                                    // is swallowed, and leaves the current time in place.
                                    dat = new DateTime(int.Parse(createTime.Substring(0, 4)),
                                        int.Parse(createTime.Substring(4, 2)),
                                        int.Parse(createTime.Substring(6, 2)),
                                        int.Parse(createTime.Substring(8, 2)),
                                        int.Parse(createTime.Substring(10, 2)),
                                        0);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // double.Parse on a bad coordinate is not caught here and ends the
                            // whole parse.
                            adlist.Add(new GLocation()
                            {
                                Location = new GPoint(double.Parse(fields[1]) + amendedLongitude, double.Parse(fields[2])+amendedLatitude),
                                Title = fields[0],
                                GTimeStamp = dat
                            });
                        }
                    }
                }
            }
            return adlist;
        }
        private void Map_MouseClick(object obj, MapMouseEventArgs args)
        {
            // Writes the clicked map coordinate into the LngX and LatY text boxes.
            MLngLat mLngLat = args.CenterXY;
            this.LngX.Text = mLngLat.X.ToString();
            this.LatY.Text = mLngLat.Y.ToString();

        }
        private void slidermapZoom(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is truncated, so 7.8 shows as "7".
            this.mapZoomValue.Text = (int)(this.mapZoom.Value) + "";
        }
        private void MsetZoomAndCenter(object sender, RoutedEventArgs e)
        {
            // Text that is not a number makes int.Parse or double.Parse throw, and this handler
            // does not catch it.
            int zoom = int.Parse(this.mapZoomValue.Text);
            MoveTo(double.Parse(this.mapLngX.Text), double.Parse(this.mapLatY.Text), zoom);
        }

        /// <summary>
        /// 地图以指定的zoom级跳转
        /// </summary>
        /// <param name="longitude"></param>
        /// <param name="latitude"></param>
        /// <param name="zoom"></param>
        private void MoveTo(double longitude, double latitude, int zoom)
        {
            this.map.SetZoomAndCenter(zoom, new MLngLat(longitude, latitude));
        }
        /// <summary>
        /// 设定地图的边界
        /// </summary>
        /// <param name="list"></param>
        /// <param name="hasBuffer"></param>
        /// <returns></returns>
        private MLngLatBounds SetExtent(IList<GLocation> list, bool hasBuffer)
        {
            // The list must hold at least one position, because the first one seeds the minimum
            // and maximum values.
            GPoint first = list[0].Location;
            double maxlng = first.Longitude, minlng = first.Longitude, maxlat = first.Latitude, minlat = first.Latitude;
            foreach (GLocation address in list)
            {
                GPoint p = address.Location;
                if (p.Longitude < minlng)
                {
                    minlng = p.Longitude;
                }
                if (p.Longitude > maxlng)
                {
                    maxlng = p.Longitude;
                }
                if (p.Latitude < minlat)
                {
                    minlat = p.Latitude;
                }
                if (p.Latitude > maxlat)
                {
                    maxlat = p.Latitude;
                }
            }
            // The padding is chosen from the zoom of the unpadded box. For longitudes 121.0 to
            // 121.5 and latitudes 31.0 to 31.1, the widest span is 0.5, which gives zoom 13 and a
            // buffer of 0.002. The bounds become 120.998, 30.998 to 121.502, 31.102.
            if (hasBuffer)
            {
                int newZoom = GetZoom(new MLngLat(minlng, minlat), new MLngLat(maxlng, maxlat));
                return new MLngLatBounds(minlng - GetBuffer(newZoom), minlat - GetBuffer(newZoom), maxlng + GetBuffer(newZoom), maxlat + GetBuffer(newZoom));
            }
            else
            {
                return new MLngLatBounds(minlng, minlat, maxlng, maxlat);
            }
        }

        /// <summary>
        /// 地图显示图片
        /// </summary>
        /// <param name="address"></param>
        /// <param name="title"></param>
        private void DrawImage(GLocation address, string title)
        {
            // The marker sits at the already-offset position, and the tip repeats that position
            // with the stamp formatted to the minute.
            MLngLat point = GLocationHelper.GPointToMLngLat(address.Location);
            MMarker marker = new MMarker(point);
            // Icons are loaded from the images folder of the host that served the application.
            marker.IconURL = GetBasePath() + (isAmended ? "images/golf.png" : "images/lan_1.png");
            marker.IconWidth = 23.0;
            marker.IconHeight = 32.0;
            marker.CanShowTip = true;
            marker.Tip = new MTip()
            {
                Title = "标题:" + address.Title,
                Content = "时间:" + address.GTimeStamp.ToString("yyyy-MM-dd HH:mm") + "\n位置:\n" + point.X + "\n" + point.Y,
                Width = 200.0,
                Height = 150.0
            };
            this.map.AddOverlay(marker);
        }

        /// <summary>
        /// 显示列表中的图片
        /// </summary>
        /// <param name="pointList"></param>
        private void DrawAddressList(IList<GLocation> pointList)
        {
            // Each position gets one marker, added on top of whatever overlays are already on the
            // map.
            foreach (GLocation address in pointList)
            {
                this.DrawImage(address, address.ToString());
            }
        }

        /// <summary>
        /// 根据地图比例尺得到缓冲区大小
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        private double GetBuffer(int level)
        {
            // Lower zoom levels, which cover wider areas, get larger padding in degrees. A level
            // outside 1 to 17 keeps the default of 1.0, but GetZoom only returns levels from 1 to
            // 17.
            double buffer = 1.0;
            switch (level)
            {
                case 1:
                    buffer = 20.0;
                    break;
                case 2:
                case 3:
                    buffer = 10.0;
                    break;
                case 4:
                case 5:
                    buffer = 5.0;
                    break;
                case 6:
                case 7:
                    buffer = 1.0;
                    break;
                case 8:
                case 9:
                    buffer = 0.1;
                    break;
                case 10:
                case 11:
                    buffer = 0.08;
                    break;
                case 12:
                    buffer = 0.005;
                    break;
                case 13:
                    buffer = 0.002;
                    break;
                case 14:
                case 15:
                    buffer = 0.001;
                    break;
                case 16:
                case 17:
                    buffer = 0.0005;
                    break;
            }
            return buffer;
        }
        /// <summary>
        /// 错误信息提示
        /// </summary>
        /// <param name="msg"></param>
        private void ShowError(string msg)
        {
            MessageBox.Show(msg);
        }

        /// <summary>
        /// 执行按钮的点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Offsets are cleared so the data is drawn at the raw coordinates with the default
                // icon. All overlays are removed before the reload.
                isAmended = false;
                amendedLatitude = 0.0;
                amendedLongitude = 0.0;
                map.RemoveAllOverlays();
                GetData();
            }
            catch (Exception)
            {
                // Only errors raised while starting the request reach this catch. Errors in the
                // reply are handled in wc_DownloadStringCompleted.
                ShowError(downLoadURL);
            }
        }

        /// <summary>
        /// 获取图片标注
        /// </summary>
        private void GetData()
        {
            WebClient wc = new WebClient();
            // The random query value gives each request a different URL.
            string url = GetBasePath() + "AddressPage.aspx?option=getall";            
            Random rand= new Random(DateTime.Now.Second);            
            downLoadURL = url + "&random=" + rand.NextDouble();
            wc.DownloadStringAsync(new Uri(downLoadURL, UriKind.Absolute));
            wc.DownloadStringCompleted +=new DownloadStringCompletedEventHandler(wc_DownloadStringCompleted);
        }

        /// <summary>
        /// 根据坐标值求出缩放级别
        /// </summary>
        /// <param name="corner1"></param>
        /// <param name="corner2"></param>
        /// <returns></returns>
        private int GetZoom(MLngLat corner1, MLngLat corner2)
        {
            // The larger of the width and height between the two corners, in degrees, decides the
            // zoom.
            double diffLng = Math.Abs(corner1.X - corner2.X);
            double diffLat = Math.Abs(corner1.Y - corner2.Y);
            // The checks run from wide to narrow, and the last one that matches wins. A span of
            // 0.5 stops at 13, 2.92 gives 8, a span of 100 or more stays at 1, and identical
            // points give 17.
            int zoom = 1;
            double diffZoom = Math.Max(diffLng, diffLat);
            if (diffZoom < 100) zoom = 2;
            if (diffZoom < 50) zoom = 3;
            if (diffZoom < 20) zoom = 4;
            if (diffZoom < 10) zoom = 5;
            if (diffZoom < 5) zoom = 6;
            if (diffZoom < 3) zoom = 7;
            if (diffZoom < 2.95) zoom = 8;
            if (diffZoom < 2.9) zoom = 9;
            if (diffZoom < 1.7) zoom = 10;
            if (diffZoom < 1.5) zoom = 11;
            if (diffZoom < 1.2) zoom = 12;
            if (diffZoom < 1) zoom = 13;
            if (diffZoom < 0.2) zoom = 14;
            if (diffZoom < 0.15) zoom = 15;
            if (diffZoom < 0.1) zoom = 16;
            if (diffZoom < 0.01) zoom = 17;
            return zoom;
        }

        /// <summary>
        /// 获取图片中心点坐标
        /// </summary>
        /// <param name="corner1"></param>
        /// <param name="corner2"></param>
        /// <returns></returns>
        private MLngLat GetCenter(MLngLat corner1, MLngLat corner2)
        {
            // The center is the plain arithmetic midpoint of the two corners.
            return new MLngLat((corner1.X + corner2.X) / 2, (corner1.Y + corner2.Y) / 2);
        }

        private void btnAmended_Click(object sender, RoutedEventArgs e)
        {
            // A bad input shows the expected format, keeps the previous offsets and does not reload.
            isAmended = true;
            // isAmended is already true at this point, even if the input then turns out to be
            // invalid. Empty text keeps the current offsets and still reloads.
            string amended = this.txtAmended.Text.Trim();
            if (!string.IsNullOrEmpty(amended))
            {
                try
                {
                    // Expects "longitude,latitude"; one value throws on the second index.
                    string[] amendeds = amended.Split(',');
                    // Longitude is held in a local variable so that neither offset changes unless
                    // both values parse.
                    double longitude = double.Parse(amendeds[0]);
                    amendedLatitude = double.Parse(amendeds[1]);
                    amendedLongitude = longitude;
                }
                catch
                {
                    ShowError("请输入格式正确格式的校正值: 121.00,31.0");
                    return;
                }
            }
            this.GetData();
        }
    }
}
