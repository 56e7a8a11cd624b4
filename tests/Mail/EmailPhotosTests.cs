using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using PhotoFinaleCore;
using PhotoFinale.Tests.Dealer;
using Xunit;

namespace PhotoFinale.Tests.Mail
{
	/// <summary>
	/// Sending photos from the E-Mail dialog (EmailPhotos.OK_Click) against the web-service
	/// stand-in, which keeps what the mail service gets in mail/&lt;id&gt;/ and what its SMTP server
	/// gets in smtp/&lt;n&gt;.eml.
	/// </summary>
	[Collection("PhotoSystem")]
	public class EmailPhotosTests : IDisposable
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;
		private static readonly string[] SettingNames = { "Use Normero Mail", "Show Mail Select", "My Name", "My EMail Address", "Mail Service URL", "SMTP Server", "Last EMail Recipient List" };

		private readonly StandIn server;
		private readonly string folder;
		private readonly Hashtable photos = new Hashtable();
		private readonly Hashtable settings = new Hashtable();

		public EmailPhotosTests()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			folder = Path.Combine(Path.GetTempPath(), "pf-mail-" + Guid.NewGuid().ToString("N"));
			server = new StandIn(null);
			Directory.CreateDirectory(folder);
			foreach (string name in new string[] { "beach.jpg", "hills.jpg" })
			{
				string path = Path.Combine(folder, name);
				using (Bitmap bitmap = new Bitmap(1200, 800))
					bitmap.Save(path, ImageFormat.Jpeg);
				photos.Add(new PhotoInfo(path), 0);
			}

			foreach (string name in SettingNames)
				settings[name] = Config.GetValue(name);
			Config.SetValue("Show Mail Select", false);
			Config.SetValue("My Name", "Carol Baker");
			Config.SetValue("My EMail Address", "carol@example.com");
			Config.SetValue("Mail Service URL", server.BaseUrl + "MailService/Mail.asmx");
			Config.SetValue("SMTP Server", "127.0.0.1:" + server.SmtpPort);
		}

		public void Dispose()
		{
			foreach (string name in SettingNames)
				Config.SetValue(name, settings[name]);
			server.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Fills the dialog as the user does (recipients null: left as they are) and presses Send;
		/// the message boxes it raises are answered OK. Returns how many there were.
		/// </summary>
		private int Send(EmailPhotos dlg, string recipients, int size)
		{
			if (recipients != null)
				((TextBox)typeof(EmailPhotos).GetField("recipients", Members).GetValue(dlg)).Text = recipients;
			((ComboBox)typeof(EmailPhotos).GetField("sizes", Members).GetValue(dlg)).SelectedIndex = size;
			int answered = 0;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (form.Modal && form.Visible)
					{
						answered++;
						form.DialogResult = DialogResult.OK;
					}
				}
			};
			timer.Start();
			try
			{
				typeof(EmailPhotos).GetMethod("OK_Click", Members).Invoke(dlg, new object[] { dlg, EventArgs.Empty });
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return answered;
		}

		[Fact]
		public void TheMailServiceGetsTheResizedPhotosForEveryRecipient()
		{
			Config.SetValue("Use Normero Mail", true);
			EmailPhotos dlg = new EmailPhotos(photos);

			Send(dlg, "ann@example.com; bob@example.org", 0);	// Small (320x200)

			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			string[] messages = Directory.GetDirectories(Path.Combine(server.Folder, "mail"));
			Assert.Single(messages);
			string text = File.ReadAllText(Path.Combine(messages[0], "message.txt"));
			Assert.Contains("From: carol@example.com", text);
			Assert.Contains("To: ann@example.com, bob@example.org", text);
			Assert.Contains("Subject: New Photos from Carol", text);
			foreach (string name in new string[] { "beach.jpg", "hills.jpg" })
			{
				using (Bitmap attachment = new Bitmap(Path.Combine(messages[0], name)))
					Assert.Equal(new Size(300, 200), attachment.Size);
			}
			Assert.Equal("ann@example.com; bob@example.org", (string)Config.GetValue("Last EMail Recipient List"));
		}

		[Fact]
		public void WithoutTheMailServiceThePhotosGoByMailToTheSmtpServer()
		{
			Config.SetValue("Use Normero Mail", false);
			EmailPhotos dlg = new EmailPhotos(photos);

			Send(dlg, "ann@example.com, bob@example.org", 1);	// Medium (640x480)

			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			string[] messages = Directory.GetFiles(Path.Combine(server.Folder, "smtp"), "*.eml");
			Assert.Single(messages);
			string eml = File.ReadAllText(messages[0]);
			Assert.Contains("Return-Path: <carol@example.com>", eml);
			Assert.Contains("X-Envelope-To: ann@example.com, bob@example.org", eml);
			Assert.Contains("Subject: New Photos from Carol", eml);
			Assert.Contains("filename=beach.jpg", eml);
			Assert.Contains("filename=hills.jpg", eml);
		}

		[Fact]
		public void AnInvalidAddressIsRefusedAtEverySend()
		{
			Config.SetValue("Use Normero Mail", true);
			EmailPhotos dlg = new EmailPhotos(photos);

			Assert.Equal(1, Send(dlg, "ann@example.com; bob at example.org", 1));
			Assert.Equal(1, Send(dlg, null, 1));	// Send again, the text unchanged

			Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
			Assert.False(Directory.Exists(Path.Combine(server.Folder, "mail")) && Directory.GetDirectories(Path.Combine(server.Folder, "mail")).Length > 0);
		}
	}
}
