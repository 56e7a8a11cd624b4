using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PhotoFinaleCore;
using PhotoFinale.Tests.App;
using Xunit;

namespace PhotoFinale.Tests.SlideShow
{
	/// <summary>
	/// The order and counting of a slide show: it starts at the first index given, counts "n of m"
	/// up to the exclusive end, and then wraps (loop) or ends. The show is driven without being
	/// shown, one AdvanceSlide at a time as its timer would.
	/// </summary>
	[Collection("PhotoSystem")]
	public class SlideShowTests : IDisposable
	{
		private readonly string dir;
		private readonly PhotoFolder photos;

		public SlideShowTests()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			dir = Path.Combine(Path.GetTempPath(), "pf-show-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (string name in new string[] { "a.jpg", "b.jpg", "c.jpg" })
			{
				using (Bitmap bitmap = new Bitmap(40, 30, PixelFormat.Format24bppRgb))
					bitmap.Save(Path.Combine(dir, name), ImageFormat.Jpeg);
			}
			photos = new PhotoFolder(dir);
		}

		public void Dispose()
		{
			try { Directory.Delete(dir, true); } catch {}
		}

		/// <summary>A show of photos first..last-1 with a one-second delay, started as Load starts it.</summary>
		private global::PhotoFinale.SlideShow NewShow(int first, int last, bool loop)
		{
			global::PhotoFinale.SlideShow show = new global::PhotoFinale.SlideShow(photos, first, last);
			SlideShowOptionsData options = AppEnvironment.Field<SlideShowOptionsData>(show, "optionsData");
			options.delaySeconds = 1;
			options.loop = loop;
			AppEnvironment.Call(show, "SlideShow_Load", show, EventArgs.Empty);
			return show;
		}

		private static string Caption(global::PhotoFinale.SlideShow show)
		{
			return AppEnvironment.Field<Label>(show, "index").Text;
		}

		private static PhotoInfo Shown(global::PhotoFinale.SlideShow show)
		{
			return AppEnvironment.Field<PhotoInfo>(show, "photoInfo");
		}

		private static void Stop(global::PhotoFinale.SlideShow show)
		{
			AppEnvironment.Click(show, "exit_Click");
			show.Dispose();
		}

		[Fact]
		public void OptionsOfferTheStoredSongAndKeepTheShowsSettingsWithoutAMusicFolder()
		{
			string music = PhotoSystem.MusicDirectory;
			string away = music.TrimEnd(Path.DirectorySeparatorChar) + ".away";
			string[] names = { "SlideShow Music", "SlideShow Delay", "Show SlideShow Controls", "SlideShow Loop" };
			object[] stored = new object[names.Length];
			for (int i = 0; i < names.Length; i++)
				stored[i] = Config.GetValue(names[i]);
			File.WriteAllBytes(music + "Song.mp3", new byte[1]);
			File.WriteAllBytes(music + "Song Long.wav", new byte[1]);
			try
			{
				// the stored song's name begins another song's name
				Config.SetValue("SlideShow Music", music + "Song.mp3");
				using (SlideShowOptions options = new SlideShowOptions())
					Assert.Equal("Song", AppEnvironment.Field<ComboBox>(options, "musicList").SelectedItem);

				Directory.Move(music, away);
				SlideShowOptionsData running = new SlideShowOptionsData();
				running.delaySeconds = 9;
				using (SlideShowOptions options = new SlideShowOptions(running))
				{
					AppEnvironment.Click(options, "Start_Click");
					Assert.Equal(9f, options.OptionsData.delaySeconds);
					Assert.False(options.OptionsData.loop);
					Assert.False(options.OptionsData.showControls);
				}
			}
			finally
			{
				if (Directory.Exists(away))
					Directory.Move(away, music);
				File.Delete(music + "Song.mp3");
				File.Delete(music + "Song Long.wav");
				for (int i = 0; i < names.Length; i++)
					Config.SetValue(names[i], stored[i]);
			}
		}

		[Fact]
		public void ShowStartsAtTheFirstIndexAndCountsUpToTheExclusiveEnd()
		{
			global::PhotoFinale.SlideShow show = NewShow(1, 3, false);
			try
			{
				Assert.Equal("1 of 2", Caption(show));
				show.AdvanceSlide(null);
				Assert.Same(photos[1], Shown(show));
				Assert.Equal("1 of 2", Caption(show));
				show.AdvanceSlide(null);
				Assert.Same(photos[2], Shown(show));
				Assert.Equal("2 of 2", Caption(show));
			}
			finally
			{
				Stop(show);
			}
		}

		[Fact]
		public void LoopingShowWrapsBackToItsFirstPhotoAfterTheLast()
		{
			global::PhotoFinale.SlideShow show = NewShow(1, 3, true);
			try
			{
				show.AdvanceSlide(null);
				show.AdvanceSlide(null);
				show.AdvanceSlide(null);
				Assert.Same(photos[1], Shown(show));
				Assert.Equal("1 of 2", Caption(show));
			}
			finally
			{
				Stop(show);
			}
		}

		[Fact]
		public void ShowWithoutLoopEndsAfterItsLastPhoto()
		{
			global::PhotoFinale.SlideShow show = NewShow(0, 2, false);
			try
			{
				show.AdvanceSlide(null);
				show.AdvanceSlide(null);
				// past the end: the show fades out and closes instead of showing another photo
				show.AdvanceSlide(null);
				Assert.True(AppEnvironment.Field<bool>(show, "closing"));
				Assert.Same(photos[1], Shown(show));
				Assert.Equal("2 of 2", Caption(show));
			}
			finally
			{
				show.Dispose();
			}
		}
	}
}
