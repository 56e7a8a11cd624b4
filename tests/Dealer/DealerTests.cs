/*
 * Tests choosing the print dealer and refreshing its profile against a StandIn server started for
 * each test; the server's profile service URL replaces the configured one. Private fields and
 * handlers of SetStore and CoBrand are reached through reflection with the Private binding flags.
 * Dispose undoes what a test may leave behind: the URL, the co-branding ID, the dealer's stored
 * files and default profile, and CoBrand's cached static state. It then stops the server.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PhotoFinale.Tests.App;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Dealer
{
	/// <summary>
	/// Choosing the dealer (co-brand) that prints are bought from, and keeping its profile up to
	/// date, against the web-service stand-in (its dealer 5012, "Lakeside Camera", orders through
	/// the program's own wizard).
	/// </summary>
	[Collection("PhotoSystem")]
	public class DealerTests : IDisposable
	{
		private const BindingFlags Private = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic;
		private readonly StandIn standIn;
		private readonly object profileUrl;

		public DealerTests()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			standIn = new StandIn(null);
			profileUrl = Config.GetValue("Profile Service URL");
			Config.SetValue("Profile Service URL", standIn.BaseUrl + "ws/Profile.asmx");
		}

		public void Dispose()
		{
			Config.SetValue("Profile Service URL", profileUrl);
			Config.SetValue("CoBranding ID", 0);
			foreach (string file in Directory.GetFiles(DealerProfile.DefaultDirectory, "5012-*"))
				File.Delete(file);
			if (File.Exists(DealerProfile.DefaultPath))
				File.Delete(DealerProfile.DefaultPath);
			ForgetCachedProfile();
			CoBrand.AccountName = null;
			CoBrand.Name = null;
			CoBrand.OrderService = null;
			standIn.Dispose();
		}

		private static void ForgetCachedProfile()
		{
			// CoBrand keeps its profile in statics. Zeroing id and clearing localProfileLoaded
			// makes the next read load from the stored profile, as at a fresh start.
			typeof(CoBrand).GetField("id", Private).SetValue(null, 0);
			typeof(CoBrand).GetField("localProfileLoaded", Private).SetValue(null, false);
			CoBrand.LastUpdated = DateTime.MinValue;
		}

		[Fact]
		public void SettingTheStoreKeepsItsNumberAndFetchesTheDealersProfileAndLogos()
		{
			SetStore form = new SetStore();
			((NumericUpDown)typeof(SetStore).GetField("storeId", Private).GetValue(form)).Value = 5012;
			// OK closes the confirmation message, and its text is recorded in Texts.
			Dialogs dialogs = new Dialogs(DialogResult.OK);
			using (dialogs)
				typeof(SetStore).GetMethod("ok_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });

			Assert.Equal(new object[] { "The store has been set to Lakeside Camera." }, dialogs.Texts.ToArray());
			Assert.Equal(5012, Config.GetValue("CoBranding ID"));
			ForgetCachedProfile();	// as at the next start: all from the stored profile
			Assert.Equal(5012, CoBrand.Id);
			Assert.True(CoBrand.Initialized);
			Assert.True(CoBrand.SupportsIntegratedOrdering);
			Assert.Equal("5012", CoBrand.AccountName);
			// The large logo named in the profile has been downloaded into the dealer profile
			// folder.
			Assert.True(File.Exists(DealerProfile.DefaultDirectory + CoBrand.LogoLarge));
		}

		[Fact]
		public void AtStartTheDealersProfileIsFetchedAgainOnlyOnceTheCheckIntervalHasPassed()
		{
			MainForm form = AppEnvironment.NewMainForm();
			try
			{
				// the main window's start loaded the settings file again
				Config.SetValue("Profile Service URL", standIn.BaseUrl + "ws/Profile.asmx");
				// An old profile for 5012 is written with the name Old Name, so a refresh shows up
				// as a change of name.
				File.WriteAllText(DealerProfile.DefaultPath,
					"<DealerProfile xmlns=\"http://www.vendor.example\"><AccountName>5012</AccountName>" +
					"<LastUpdate>2020-01-01T00:00:00</LastUpdate><Name>Old Name</Name><OrderService>PhotoOffice</OrderService></DealerProfile>");
				ForgetCachedProfile();
				// With one day since the last check, InitializeCoBranding keeps the stored
				// profile, so the old name stays.
				Config.SetValue("Last CoBrand Update Check", DateTime.Now.AddDays(-1));
				AppEnvironment.Call(form, "InitializeCoBranding");
				Assert.Equal("Old Name", CoBrand.Name);

				// With four days since the last check, the profile is fetched again: the name
				// comes from the server, and the check time is reset to now.
				Config.SetValue("Last CoBrand Update Check", DateTime.Now.AddDays(-4));
				AppEnvironment.Call(form, "InitializeCoBranding");
				Assert.Equal("Lakeside Camera", CoBrand.Name);
				Assert.True((DateTime)Config.GetValue("Last CoBrand Update Check") > DateTime.Now.AddMinutes(-1));
			}
			finally
			{
				AppEnvironment.Close(form);
			}
		}
	}
}
