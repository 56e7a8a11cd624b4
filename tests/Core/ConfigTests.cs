/*
 * Checks that Config values of several types come back after PhotoSystem.Shutdown and
 * LoadSettings, and that a settings file lacking a key resets that key to its default. The test
 * belongs to the "PhotoSystem" xUnit collection, so it does not run in parallel with other tests
 * in that collection that share the static Config.
 */
using System;
using System.Drawing;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Core
{
	[Collection("PhotoSystem")]
	public class ConfigTests
	{
		[Fact]
		public void SettingsSavedAtShutdownAreThereAfterReload()
		{
			string unused = CoreEnvironment.Root;
			DateTime date = new DateTime(2024, 5, 17, 10, 30, 0);
			Config.SetValue("My Name", "Ann Example");
			Config.SetValue("Thumbnail View", DisplayDetail.TableView);
			Config.SetValue("Resize Width", 1234.5M);
			Config.SetValue("Last Automatic Update Check", date);
			Config.SetValue("Viewer Background", Color.FromArgb(10, 20, 30).ToArgb());
			PhotoSystem.Shutdown();

			// The values set after Shutdown all differ from the saved ones, so the asserts pass
			// only if LoadSettings replaced the in-memory values with those from the file.
			Config.SetValue("My Name", "");
			Config.SetValue("Thumbnail View", DisplayDetail.PhotoOnly);
			Config.SetValue("Resize Width", 1M);
			Config.SetValue("Last Automatic Update Check", DateTime.MinValue);
			Config.SetValue("Viewer Background", 0);
			Config.LoadSettings();

			Assert.Equal("Ann Example", Config.GetValue("My Name"));
			Assert.Equal(DisplayDetail.TableView, Config.GetValue("Thumbnail View"));
			Assert.Equal(1234.5M, Config.GetValue("Resize Width"));
			Assert.Equal(date, Config.GetValue("Last Automatic Update Check"));
			Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), Config.GetValue("Viewer Background"));

			// a file from before a setting existed: that setting keeps its default
			string path = (string)typeof(Config).GetField("path", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
			// Writes a file with a single entry in the three-line form of key, type name and
			// value, using the private static path field read above.
			System.IO.File.WriteAllText(path, "My Name\r\nSystem.String\r\nAnn Example\r\n");
			// Undo Levels is set to 9 in memory, yet 5.0 is expected after loading a file without
			// it, which shows that LoadSettings resets missing keys to their default.
			Config.SetValue("Undo Levels", 9M);
			Config.LoadSettings();
			Assert.Equal("Ann Example", Config.GetValue("My Name"));
			Assert.Equal(5.0M, Config.GetValue("Undo Levels"));
			// Writes the reloaded values back to the file at path.
			Config.SaveSettings();
		}
	}
}
