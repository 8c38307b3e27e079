using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using Com.Mapabc.Maps.Api;
using Host;
using SeldeNia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// SeldeNia started by the host stand-in; what the page shows through MessageBox and Eval is
    /// read off the console.
    /// </summary>
    public class SeldeNiaTests : IDisposable
    {
        private readonly StringWriter console = new StringWriter();
        private readonly TextWriter outer = Console.Out;
        private readonly int port;
        private readonly Plugin plugin;

        public SeldeNiaTests()
        {
            Console.SetOut(console);
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            plugin = new Plugin(new Uri("http://127.0.0.1:" + port + "/ClientBin/SeldeNia.xap"));
        }

        public void Dispose()
        {
            Console.SetOut(outer);
        }

        private MMap Map
        {
            get { return plugin.Find<MMap>(m => true); }
        }

        private string Text(string name)
        {
            return plugin.Find<TextBox>(e => e.Name == name).Text;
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
            Assert.Equal("12", plugin.Find<TextBlock>(e => e.Name == "mapZoomValue").Text);
        }

        [Fact]
        public void AnExceptionFromAHandlerIsReportedToThePage()
        {
            plugin.Do("press 跳转");
            Assert.Contains("[Eval] throw new Error(\"Unhandled Error in Silverlight Application ", console.ToString());
            Assert.Null(Map.Center);
        }
    }
}
