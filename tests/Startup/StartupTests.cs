using System;
using System.IO;
using System.Windows.Forms;
using BrinoVik;
using Microsoft.Win32;
using PhotoFinale.Tests.App;
using PhotoFinale.Tests.Core;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Startup
{
	/// <summary>
	/// The start-up chain as Main runs it: the licence check, the main window's tool panel, and the
	/// photo folder list coming back at the next start after the exit's shutdown.
	/// </summary>
	[Collection("PhotoSystem")]
	public class StartupTests : IDisposable
	{
		private readonly string dir;
		private MainForm form;

		public StartupTests()
		{
			string unused = CoreEnvironment.Root;
			dir = Path.Combine(Path.GetTempPath(), "pf-startup-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			if (form != null)
				AppEnvironment.Close(form);
			PhotoFolder folder = PhotoArchive.FindPhotoFolder(dir);
			if (folder != null)
				PhotoArchive.RemovePhotoFolder(folder);
			try { Directory.Delete(dir, true); } catch {}
		}

		[Fact]
		public void FreshInstallShowsTheTrialWithItsTwentyOneDaysAndFreeTrialGoesOn()
		{
			form = AppEnvironment.NewMainForm();
			string trialText = null;
			DialogResult result;

			// A fresh install has no trial stamp. (Mono drops every handle of a registry key when
			// one of them closes, so each step here opens its own.)
			object previous;
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CoreEnvironment.StampKey))
			{
				previous = key.GetValue(CoreEnvironment.StampValue);
				key.DeleteValue(CoreEnvironment.StampValue, false);
			}
			try
			{
				// The user reads the licence form and presses "Free Trial".
				using (Timer user = new Timer())
				{
					user.Interval = 50;
					user.Tick += delegate
					{
						foreach (Form open in Application.OpenForms)
						{
							if (open is LicenseForm && open.Visible)
							{
								trialText = AppEnvironment.Field<Label>(open, "trialTime").Text;
								AppEnvironment.Field<Button>(open, "continueTrial").PerformClick();
								break;
							}
						}
					};
					user.Start();
					result = form.CheckLicense();
				}
				Assert.False(PhotoFinaleCore.License.TrialExpired(false));
			}
			finally
			{
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CoreEnvironment.StampKey))
				{
					if (previous == null)
						key.DeleteValue(CoreEnvironment.StampValue, false);
					else
						key.SetValue(CoreEnvironment.StampValue, previous);
				}
			}

			Assert.Equal("This is a trial version that will expire in 21 days.", trialText);
			Assert.Equal(DialogResult.OK, result);
		}

		[Fact]
		public void ToolPanelButtonsHaveTheirFacesBeforeTheMainWindowIsFirstPainted()
		{
			// Mono paints no form that its controls cover, so the faces cannot wait for the
			// form's OnPaint: they are there once the constructor has run.
			ControlSystem.DesignMode = false;
			using (new ModalAnswer(DialogResult.OK))
				form = new MainForm();

			foreach (string name in new string[] { "smartFix", "cropButton", "nextButton", "previousButton", "rotateLeft" })
				Assert.NotNull(AppEnvironment.Field<PictureButton>(form, name).Down);
		}

		[Fact]
		public void FolderListComesBackAtTheNextStartAfterTheExitsShutdown()
		{
			PhotoArchive.AddPhotoFolder(new PhotoFolder(dir));
			// what the main window's Closing handler runs on Exit
			PhotoSystem.Shutdown();

			// the next start initialises the core again and lists the album's folders
			form = AppEnvironment.NewMainForm();

			DataListView list = AppEnvironment.Field<DataListView>(form, "photoFolderListBox");
			PhotoFolder folder = PhotoArchive.FindPhotoFolder(dir);
			Assert.NotNull(folder);
			Assert.True(list.IndexOfUserData(folder) >= 0);
		}
	}
}
