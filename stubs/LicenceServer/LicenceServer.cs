// Stand-in for the key activation server: a local HTTP server that answers every activation request as not activated; not the server's code.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Stubs.Licence
{
	public static class LicenceServer
	{
		private const string NotActivated = "{\"error\":false,\"activated\":false,\"metadata\":\"\"}";

		private static string activationUrl;

		// Starts the server once, on a free port of 127.0.0.1, and hands back its activation address.
		public static string Start()
		{
			lock (typeof(LicenceServer)) {
				if (activationUrl != null)
					return activationUrl;
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				string baseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
				probe.Stop();
				HttpListener listener = new HttpListener();
				listener.Prefixes.Add(baseUrl);
				listener.Start();
				System.Threading.ThreadPool.QueueUserWorkItem(Serve, listener, false);
				return activationUrl = baseUrl + "scripts/android/activate.php";
			}
		}

		private static async void Serve(HttpListener server)
		{
			byte[] body = Encoding.UTF8.GetBytes(NotActivated);
			while (server.IsListening) {
				HttpListenerContext context;
				try {
					context = await server.GetContextAsync();
				} catch (Exception) {
					return;
				}
				HttpListenerResponse response = context.Response;
				try {
					response.ContentType = "application/json";
					response.ContentLength64 = body.Length;
					response.OutputStream.Write(body, 0, body.Length);
					response.Close();
				} catch (Exception) {
				}
			}
		}
	}
}
