// Stand-in for the web site that serves SeldeNia (not in this code): on 127.0.0.1 it answers
// GET /AddressPage.aspx?option=getall with the locations in a file, read with
// GLocation.GetGLocations and written with GLocation.GetGLocationString; anything else gets 404.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using JalsaVik.LBS.Location;

namespace Site
{
    public static class Site
    {
        /// <summary>
        /// Usage: Site port locations-file
        /// </summary>
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("serving " + args[1] + " at http://127.0.0.1:" + args[0] + "/AddressPage.aspx?option=getall");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port, string file)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
                    {
                        return;
                    }
                    Answer(context, file);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context, string file)
        {
            HttpListenerRequest request = context.Request;
            string body;
            if (request.HttpMethod != "GET" || request.Url.AbsolutePath != "/AddressPage.aspx" || request.QueryString["option"] != "getall")
            {
                context.Response.StatusCode = 404;
                body = "not found";
            }
            else
            {
                try
                {
                    body = GLocation.GetGLocationString(GLocation.GetGLocations(File.ReadAllText(file)));
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    body = ex.Message;
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
