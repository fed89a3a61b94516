// Stand-in for the WooCommerce store (a licence server that can't be had here). It is not the
// store: it listens on 127.0.0.1 only and answers every Software Add-on API request with a
// refusal in the API's error form. Nothing makes it accept a licence.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace WooCommerceStore
{
    public static class StoreStub
    {
        public const string NoMatchingKey = "No matching license key exists";

        /// <summary>
        /// Starts answering on http://127.0.0.1:port/ on a background thread.
        /// </summary>
        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(() => Serve(listener)) { IsBackground = true }.Start();
            return listener;
        }

        private static void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }

                var query = context.Request.QueryString;
                var request = query["request"];
                var isLicenceRequest = query["wc-api"] == "software-api" && (request == "check" || request == "activation" || request == "deactivation");
                var body = isLicenceRequest
                    ? string.Format("{{\"error\":\"{0}\",\"code\":\"101\"}}", NoMatchingKey)
                    : "{\"error\":\"Invalid Request\",\"code\":\"100\"}";
                Console.WriteLine("{0} -> {1}", context.Request.Url.PathAndQuery, body);

                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8089;
            Start(port);
            Console.WriteLine("Licence store stand-in refusing every request on http://127.0.0.1:{0}/", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
