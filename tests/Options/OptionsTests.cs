using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PhotoFinale.Tests.App;
using PhotoFinale.Tests.Core;
using PhotoFinale.Tests.Dealer;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Options
{
	/// <summary>
	/// Edit > Options, the update check and the upgrade offer for a command the licence does not
	/// allow.
	/// </summary>
	[Collection("PhotoSystem")]
	public class OptionsTests
	{
		private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

		private static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, Private).GetValue(target);
		}

		[Fact]
		public void OptionsChosenAreSavedAndShownAgainAfterAPhotoSystemRestart()
		{
			string unused = CoreEnvironment.Root;
			global::BrinoVik.ControlSystem.DesignMode = false;
			string[] keys = { "Show Thumb Extensions", "Viewer High Quality", "Undo Levels", "Viewer Background", "Folder Background" };
			object[] before = new object[keys.Length];
			for (int i = 0; i < keys.Length; i++)
				before[i] = Config.GetValue(keys[i]);
			try
			{
				using (PhotoFinale.Options options = new PhotoFinale.Options())
				{
					Field<CheckBox>(options, "showThumbExtensions").Checked = true;
					Field<CheckBox>(options, "viewerHighQuality").Checked = false;
					Field<NumericUpDown>(options, "undoLevels").Value = 9;
					Field<global::BrinoVik.ColorSelectorComboBox>(options, "viewerColor").SelectedColorArgb = Color.Black.ToArgb();
					Field<global::BrinoVik.ColorSelectorComboBox>(options, "folderColor").SelectedColorArgb = Color.Lavender.ToArgb();
					Field<CheckBox>(options, "jpgFormat").Checked = true;
					typeof(PhotoFinale.Options).GetMethod("OK_Click", Private).Invoke(options, new object[] { options, EventArgs.Empty });
				}
				PhotoSystem.Shutdown();
				for (int i = 0; i < keys.Length; i++)
					Config.SetValue(keys[i], before[i]);
				Config.LoadSettings();

				using (PhotoFinale.Options options = new PhotoFinale.Options())
				{
					Assert.True(Field<CheckBox>(options, "showThumbExtensions").Checked);
					Assert.False(Field<CheckBox>(options, "viewerHighQuality").Checked);
					Assert.Equal(9M, Field<NumericUpDown>(options, "undoLevels").Value);
					Assert.Equal(Color.Black.ToArgb(), Field<global::BrinoVik.ColorSelectorComboBox>(options, "viewerColor").SelectedColorArgb);
					Assert.Equal(Color.Lavender.ToArgb(), Field<global::BrinoVik.ColorSelectorComboBox>(options, "folderColor").SelectedColorArgb);
					Assert.True(Field<CheckBox>(options, "jpgFormat").Checked);
					Assert.False(Field<CheckBox>(options, "pngFormat").Checked);
				}
			}
			finally
			{
				for (int i = 0; i < keys.Length; i++)
					Config.SetValue(keys[i], before[i]);
				PhotoFinaleFileAssociation.Register(".jpg", false);
			}
		}

		[Fact]
		public void UpdateCheckOffersTheStandInsVersionOnlyWhenItIsNewer()
		{
			MainForm form = AppEnvironment.NewMainForm();
			object url = Config.GetValue("Update Check URL");
			try
			{
				using (StandIn current = new StandIn(delegate(string data) { return data.Replace("Version=\"2.1.0\"", "Version=\"2.00\""); }))
				{
					Config.SetValue("Update Check URL", current.BaseUrl + "ws/update.aspx");
					Dialogs dialogs = new Dialogs(DialogResult.Cancel);
					using (dialogs)
						AppEnvironment.Call(form, "CheckForUpdates", true);
					Assert.Equal(new object[] { "You have the latest version of Photo Finale." }, dialogs.Texts.ToArray());
				}
				using (StandIn newer = new StandIn(null))
				{
					Config.SetValue("Update Check URL", newer.BaseUrl + "ws/update.aspx");
					Dialogs dialogs = new Dialogs(DialogResult.Cancel);
					using (dialogs)
						AppEnvironment.Call(form, "CheckForUpdates", true);
					Assert.IsType<UpgradeNotify>(Assert.Single(dialogs.Forms));
					Assert.Contains("A newer version of Photo Finale (2.1.0) is available.", (string)dialogs.Texts[0]);
				}
			}
			finally
			{
				Config.SetValue("Update Check URL", url);
				AppEnvironment.Close(form);
			}
		}

		[Fact]
		public void AnExpiredTrialOffersTheUpgradeWhenAStarredCommandIsChosen()
		{
			DateTime firstRun = DateTime.Now.AddDays(-(PhotoFinaleCore.License.TrialDaysAllowed21 + 5));
			byte[] stamp = new byte[] { 0, 27, 0, 0, 65, 21, 223, 0, 0, 12 };
			stamp[0] = (byte)firstRun.Day;
			stamp[2] = (byte)PhotoFinaleCore.License.TrialUsagesAllowed;
			stamp[3] = (byte)(firstRun.Year - 1990);
			stamp[7] = (byte)firstRun.Month;

			MainForm form = AppEnvironment.NewMainForm();
			try
			{
				Dialogs dialogs = new Dialogs(DialogResult.Cancel);
				CoreEnvironment.WithTrialStamp(stamp, delegate
				{
					using (dialogs)
						AppEnvironment.Click(form, "photoMenu_LightColor_Click");
				});

				UpgradeNotify offer = Assert.IsType<UpgradeNotify>(Assert.Single(dialogs.Forms));
				Assert.Contains("This trial version of Photo Finale has expired.", (string)dialogs.Texts[0]);
				Assert.Equal(PhotoSystem.UpgradeUrl, Field<string>(offer, "upgradeUrl"));
				Assert.Equal(PhotoSystem.LearnMoreUrl, Field<string>(offer, "learnMoreUrl"));
			}
			finally
			{
				AppEnvironment.Close(form);
			}
		}
	}
}
