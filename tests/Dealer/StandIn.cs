using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

namespace PhotoFinale.Tests.Dealer
{
	/// <summary>
	/// The web-service stand-in (stubs/Server) in its own process on a free port, with its data in
	/// a temporary folder; seed, when given, replaces the data file the stand-in starts from.
	/// </summary>
	public class StandIn : IDisposable
	{
		private readonly Process server;
		public readonly string Folder;
		public readonly string BaseUrl;
		public readonly int SmtpPort;

		public StandIn(Func<string, string> seed)
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "stubs", "Server")))
			{
				root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
			}
			string bin = Path.Combine(root, "stubs", "Server", "bin", "Debug", "net48");
			Folder = Path.Combine(Path.GetTempPath(), "pf-standin-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			if (seed != null)
			{
				File.WriteAllText(Path.Combine(Folder, "dealers.xml"), seed(File.ReadAllText(Path.Combine(bin, "data", "dealers.xml"))));
			}

			int port = FreePort();
			SmtpPort = FreePort();
			ProcessStartInfo start = new ProcessStartInfo("mono",
				"\"" + Path.Combine(bin, "ServiceStandIn.exe") + "\" " + port + " " + SmtpPort + " \"" + Folder + "\"");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			server = Process.Start(start);
			server.StandardOutput.ReadLine();	// "listening on ..."
			BaseUrl = "http://127.0.0.1:" + port + "/";
		}

		public void Dispose()
		{
			server.Kill();
			server.WaitForExit();
			try { Directory.Delete(Folder, true); } catch {}
		}

		private static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}

	/// <summary>
	/// While in use, every modal window that opens on this thread is noted (its form and what it
	/// says: a message box's text, or a dialog's labels) and closed with the given answer.
	/// </summary>
	public class Dialogs : IDisposable
	{
		private readonly PhotoFinale.Tests.Edit.Answer answering;
		public readonly ArrayList Texts = new ArrayList();

		public Dialogs(DialogResult answer)
		{
			answering = new PhotoFinale.Tests.Edit.Answer(delegate(Form form)
			{
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				Texts.Add(text != null ? (string)text.GetValue(form) : Labels(form));
				form.DialogResult = answer;
			});
		}

		/// <summary>The windows answered, in the order they opened.</summary>
		public ArrayList Forms
		{
			get { return answering.Forms; }
		}

		private static string Labels(Control control)
		{
			string text = control is Label ? control.Text + "\n" : "";
			foreach (Control child in control.Controls)
				text += Labels(child);
			return text;
		}

		public void Dispose()
		{
			answering.Dispose();
		}
	}
}
