// Stand-in for the outside servers the program talks to, which are not to be had here: the four SOAP
// web services of PhotoFinaleCore (NormeroMail.Mail, NormeroProfile.Profile, CyneTia.Dealer,
// NormeroOrderService.OrderService), the order submission and the update check of the program's own
// order and update code, the dealer logo downloads, and an SMTP server. One HttpListener on
// http://127.0.0.1:<http-port>/ (all paths) and one SMTP listener on 127.0.0.1:<smtp-port>; the
// answers are built from the request and from what the server stores in its data folder (Store.cs).
// Start: mono ServiceStandIn.exe <http-port> <smtp-port> <data-folder>; it runs until killed.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace ServiceStandIn
{
	/// <summary>A reply with an HTTP status other than 200 (or a SOAP fault), with its message.</summary>
	public class StandInError : Exception
	{
		public int Status;

		public StandInError(int status, string message) : base(message)
		{
			Status = status;
		}
	}

	public static class Program
	{
		public const int MaxBody = 64 * 1024 * 1024;

		public static int Main(string[] args)
		{
			int httpPort, smtpPort;
			if (args.Length != 3 || !int.TryParse(args[0], out httpPort) || !int.TryParse(args[1], out smtpPort))
			{
				Console.Error.WriteLine("usage: mono ServiceStandIn.exe <http-port> <smtp-port> <data-folder>");
				return 2;
			}

			Store store = new Store(Path.GetFullPath(args[2]));

			HttpListener http = new HttpListener();
			http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
			http.Start();

			TcpListener smtp = new TcpListener(IPAddress.Loopback, smtpPort);
			smtp.Start();
			Thread smtpThread = new Thread(() => SmtpSink.Run(smtp, store));
			smtpThread.IsBackground = true;
			smtpThread.Start();

			Console.WriteLine("listening on http://127.0.0.1:{0}/ smtp {1}", httpPort, smtpPort);
			Console.Out.Flush();

			HttpHandler handler = new HttpHandler(store);
			while (true)
			{
				HttpListenerContext context = http.GetContext();
				ThreadPool.QueueUserWorkItem(state => handler.Handle(context));
			}
		}
	}

	/// <summary>Sorts each HTTP request to the SOAP services, the order submission, or a GET.</summary>
	public class HttpHandler
	{
		private readonly Store store;
		private readonly SoapServices soap;

		public HttpHandler(Store store)
		{
			this.store = store;
			soap = new SoapServices(store);
		}

		public void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			try
			{
				string action = request.Headers["SOAPAction"];
				if (request.HttpMethod == "POST" && action != null)
				{
					bool fault;
					byte[] reply = soap.Answer(action.Trim().Trim('"'), ReadBody(request), "http://" + request.Url.Authority, out fault);
					Reply(context, fault ? 500 : 200, "text/xml; charset=utf-8", reply);
				}
				else if (request.HttpMethod == "POST" && request.QueryString["op"] != null)
				{
					Reply(context, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(Order(request)));
				}
				else if (request.HttpMethod == "GET")
				{
					Get(context);
				}
				else
				{
					throw new StandInError(405, "method not allowed");
				}
			}
			catch (StandInError e)
			{
				Reply(context, e.Status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(e.Message));
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				Reply(context, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(e.Message));
			}
		}

		// POST ?op=SubmitOrder&account=<account> (body: order XML) and ?op=SubmitPhoto&order=<id>&name=<file> (body: photo).
		private string Order(HttpListenerRequest request)
		{
			string op = request.QueryString["op"];
			if (op == "SubmitOrder")
			{
				return store.SubmitOrder(request.QueryString["account"], ReadBody(request));
			}
			if (op == "SubmitPhoto")
			{
				store.SubmitPhoto(request.QueryString["order"], request.QueryString["name"], ReadBody(request));
				return "OK";
			}
			throw new StandInError(400, "unknown op " + op);
		}

		// The dealer logos the profiles name, and the update check (?version=...).
		private void Get(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
			byte[] png = store.Logo(path);
			if (png != null)
			{
				Reply(context, 200, "image/png", png);
			}
			else if (request.QueryString["version"] != null)
			{
				Reply(context, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(store.UpdateInfo(request.Url)));
			}
			else
			{
				throw new StandInError(404, "not found: /" + path);
			}
		}

		private static byte[] ReadBody(HttpListenerRequest request)
		{
			MemoryStream body = new MemoryStream();
			byte[] buffer = new byte[65536];
			int n;
			while ((n = request.InputStream.Read(buffer, 0, buffer.Length)) > 0)
			{
				body.Write(buffer, 0, n);
				if (body.Length > Program.MaxBody)
				{
					throw new StandInError(413, "request too large");
				}
			}
			return body.ToArray();
		}

		private static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
		{
			try
			{
				context.Response.StatusCode = status;
				context.Response.ContentType = contentType;
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
			catch (Exception e)
			{
				// the client has gone away
				Console.Error.WriteLine(e.Message);
			}
		}
	}
}
