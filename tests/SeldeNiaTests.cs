using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using Com.Mapabc.Maps.Api;
using Com.Mapabc.Maps.Api.Overlays;
using Host;
using SeldeNia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// SeldeNia started by the host stand-in, against the site stand-in; what the page shows
    /// through MessageBox and Eval is read off the console.
    /// </summary>
    public class SeldeNiaTests : IDisposable
    {
        private const string ThreePoints = "外滩,121.490,31.240,202401311530|人民广场,121.475,31.232,202401311545|陆家嘴,121.506,31.245,202401311600";
        private readonly StringWriter console = new StringWriter();
        private readonly TextWriter outer = Console.Out;
        private readonly string file = Path.GetTempFileName();
        private readonly int port;
        private readonly HttpListener site;
        private readonly Plugin plugin;

        public SeldeNiaTests()
        {
            Console.SetOut(console);
            // Listening on port 0 lets the system pick a free port, which is then released so the
            // site can take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            site = Site.Site.Start(port, file);
            // The Plugin constructor runs the dispatcher until startup and loading are done, so a
            // test can act at once.
            plugin = new Plugin(new Uri("http://127.0.0.1:" + port + "/ClientBin/SeldeNia.xap"));
        }

        public void Dispose()
        {
            Console.SetOut(outer);
            site.Close();
            File.Delete(file);
        }

        private MMap Map
        {
            get { return plugin.Find<MMap>(m => true); }
        }

        private string Text(string name)
        {
            return plugin.Find<TextBox>(e => e.Name == name).Text;
        }

        private void ShowAll(string locations)
        {
            // The site reads the file on each request, so rewriting it changes what the next 显示全部
            // downloads.
            File.WriteAllText(file, locations);
            plugin.Do("press 显示全部");
        }

        [Fact]
        public void StartShowsMainPageAndJumpCentresTheMap()
        {
            Assert.IsType<MainPage>(Application.Current.RootVisual);
            plugin.Do("type mapLngX 121.5");
            plugin.Do("type mapLatY 31.2");
            plugin.Do("press 跳转");
            Assert.Equal(10, Map.Zoom);
            Assert.Equal(121.5, Map.Center.X);
            Assert.Equal(31.2, Map.Center.Y);
        }

        [Fact]
        public void ClickingTheMapShowsThePoint()
        {
            plugin.Do("click 121.4 31.1");
            Assert.Equal("121.4", Text("LngX"));
            Assert.Equal("31.1", Text("LatY"));
        }

        [Fact]
        public void TheSliderShowsItsWholeValue()
        {
            plugin.Do("slide mapZoom 12.7");
            // 12.7 shows as 12: the whole part is shown, not a rounded value.
            Assert.Equal("12", plugin.Find<TextBlock>(e => e.Name == "mapZoomValue").Text);
        }

        [Fact]
        public void ShowAllFitsTheMapToThePointsWithAMarkerEach()
        {
            ShowAll(ThreePoints);
            // Longitudes 121.475 to 121.506 centre at 121.4905, and latitudes 31.232 to 31.245 at
            // 31.2385; the bounds widen by 0.0005 each side, so 121.475 becomes 121.4745 and
            // 31.245 becomes 31.2455.
            Assert.Equal(16, Map.Zoom);
            Assert.Equal(121.4905, Map.Center.X, 9);
            Assert.Equal(31.2385, Map.Center.Y, 9);
            Assert.Equal(121.4745, Map.LngLatBounds.SouthWest.X, 9);
            Assert.Equal(31.2455, Map.LngLatBounds.NorthEast.Y, 9);
            Assert.Equal(new[] { "标题:外滩", "标题:人民广场", "标题:陆家嘴" }, Map.Overlays.Select(m => m.Tip.Title));
            MMarker first = Map.Overlays[0];
            // The icon address is built on the site's port, and the tip shows the time to the
            // minute and 121.490 as 121.49.
            Assert.Equal("http://127.0.0.1:" + port + "/images/lan_1.png", first.IconURL);
            Assert.Equal(121.49, first.Position.X);
            Assert.Equal("时间:2024-01-31 15:30\n位置:\n121.49\n31.24", first.Tip.Content);
        }

        [Fact]
        public void ShowAllCentresOnePointAtTheSliderZoom()
        {
            plugin.Do("slide mapZoom 13");
            ShowAll("外滩,121.490,31.240");
            // With one point the map centres on it at the slider's zoom; an entry with no time is
            // accepted.
            Assert.Equal(13, Map.Zoom);
            Assert.Equal(121.49, Map.Center.X);
            Assert.Equal(31.24, Map.Center.Y);
            Assert.Single(Map.Overlays);
        }

        [Fact]
        public void AmendAddsTheOffsetsAndUsesTheGolfIcon()
        {
            ShowAll(ThreePoints);
            plugin.Do("type txtAmended 0.01,0.02");
            plugin.Do("press 校正");
            // Amended markers follow the three shown, each moved by the offsets: 121.49+0.01=121.5
            // and 31.24+0.02=31.26; the centre likewise becomes 121.4905+0.01=121.5005.
            MMarker[] amended = Map.Overlays.Skip(3).ToArray();
            Assert.Equal(3, amended.Length);
            Assert.Equal(121.5, amended[0].Position.X, 9);
            Assert.Equal(31.26, amended[0].Position.Y, 9);
            Assert.All(amended, m => Assert.EndsWith("/images/golf.png", m.IconURL));
            Assert.Equal(121.5005, Map.Center.X, 9);
        }

        [Fact]
        public void BadAmendInputShowsTheFormat()
        {
            plugin.Do("type txtAmended 0.01");
            plugin.Do("press 校正");
            Assert.Contains("[MessageBox] 请输入格式正确格式的校正值: 121.00,31.0", console.ToString());
        }

        [Fact]
        public void AFailedDownloadShowsTheRequestUrl()
        {
            string url = "[MessageBox] http://127.0.0.1:" + port + "/AddressPage.aspx?option=getall&random=";
            // The bad time makes the site answer 500; the page shows the request address and adds
            // no markers, and a closed site gives the same message.
            ShowAll("外滩,121.490,31.240,2024x1311530");
            Assert.Contains(url, console.ToString());
            Assert.Empty(Map.Overlays);

            console.GetStringBuilder().Clear();
            site.Close();
            plugin.Do("press 显示全部");
            Assert.Contains(url, console.ToString());
        }

        [Fact]
        public void AnExceptionFromAHandlerIsReportedToThePage()
        {
            // Pressing 跳转 before typing coordinates throws in the handler; the exception reaches
            // the page as a script Error and the map is never centred.
            plugin.Do("press 跳转");
            Assert.Contains("[Eval] throw new Error(\"Unhandled Error in Silverlight Application ", console.ToString());
            Assert.Null(Map.Center);
        }
    }
}
