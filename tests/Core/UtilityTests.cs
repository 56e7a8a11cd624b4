/*
 * Checks two Utility helpers. ShellMultiDelete moves the files in a NUL-separated byte list into
 * the trash under the temporary XDG data home, with a trashinfo file for each. GetAssemblyBitmap
 * still returns a non-empty bitmap when the named resource does not exist.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Core
{
	[Collection("PhotoSystem")]
	public class UtilityTests
	{
		[Fact]
		public void DeletedPhotosGoToTheTrashWithTheirOriginalPath()
		{
			string root = CoreEnvironment.Root;
			string folder = Path.Combine(root, "photos " + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string a = Path.Combine(folder, "a b.jpg");
			string b = Path.Combine(folder, "c.jpg");
			File.WriteAllText(a, "a");
			File.WriteAllText(b, "b");

			// Each path ends with a NUL, and a second NUL ends the list.
			byte[] list = Encoding.UTF8.GetBytes(a + "\0" + b + "\0\0");
			Utility.ShellMultiDelete(list);

			Assert.False(File.Exists(a));
			Assert.False(File.Exists(b));
			string trash = Path.Combine(Path.Combine(root, "data"), "Trash");
			Assert.Equal("a", File.ReadAllText(Path.Combine(Path.Combine(trash, "files"), "a b.jpg")));
			string info = File.ReadAllText(Path.Combine(Path.Combine(trash, "info"), "a b.jpg.trashinfo"));
			// The trashinfo Path is percent-encoded: each space becomes %20, in the folder name
			// and in a b.jpg.
			Assert.Contains("Path=" + folder.Replace(" ", "%20") + "/a%20b.jpg", info);
		}

		[Fact]
		public void MissingEmbeddedImageGivesABlankPlaceholder()
		{
			Bitmap bitmap = Utility.GetAssemblyBitmap(Assembly.GetExecutingAssembly(), "PhotoFinale.NoSuchImage.png");
			Assert.NotNull(bitmap);
			Assert.True(bitmap.Width > 0 && bitmap.Height > 0);
		}
	}
}
