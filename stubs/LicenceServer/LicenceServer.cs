// Stand-in for the key activation server: a local HTTP server that answers every activation request as not activated; not the server's code.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Stubs.Licence
{
	public static class LicenceServer
	{
		private const string ActivationPath = "/scripts/android/activate.php";
		private const string NotActivated = "{\"error\":false,\"activated\":false,\"metadata\":\"\"}";

		private static HttpListener listener;
		private static string baseUrl;

		public static string Start(int port = 0)
		{
			lock (typeof(LicenceServer)) {
				if (listener != null)
					return baseUrl;
				if (port == 0) {
					TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
					probe.Start();
					port = ((IPEndPoint)probe.LocalEndpoint).Port;
					probe.Stop();
				}
				baseUrl = "http://127.0.0.1:" + port;
				listener = new HttpListener();
				listener.Prefixes.Add(baseUrl + "/");
				listener.Start();
				System.Threading.ThreadPool.QueueUserWorkItem(Serve, listener, false);
				return baseUrl;
			}
		}

		public static void Stop()
		{
			lock (typeof(LicenceServer)) {
				if (listener == null)
					return;
				listener.Close();
				listener = null;
				baseUrl = null;
			}
		}

		private static async void Serve(HttpListener server)
		{
			while (server.IsListening) {
				HttpListenerContext context;
				try {
					context = await server.GetContextAsync();
				} catch (Exception) {
					return;
				}
				HttpListenerResponse response = context.Response;
				byte[] body;
				if (context.Request.Url.AbsolutePath == ActivationPath) {
					response.ContentType = "application/json";
					body = Encoding.UTF8.GetBytes(NotActivated);
				} else {
					response.StatusCode = 404;
					body = new byte[0];
				}
				try {
					response.ContentLength64 = body.Length;
					response.OutputStream.Write(body, 0, body.Length);
					response.Close();
				} catch (Exception) {
				}
			}
		}
	}
}
