/*
 * Exercises the photo data model on JPEGs built here with a hand-written EXIF date: archive save
 * and reload, the date taken, renaming with its thumbnail cache entry, sorting, and name clashes.
 * WriteJpeg encodes a small bitmap. It then splices an APP1 Exif segment right after the
 * start-of-image marker, and optionally a comment segment of zero bytes. This lets each file get
 * its own date and size. Each test gets its own temporary folder, and the constructor first makes
 * sure the core is initialised.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Data
{
	/// <summary>
	/// The photo data model: archive, EXIF date, rename, sort, duplicate names.
	/// </summary>
	[Collection("PhotoSystem")]
	public class PhotoDataTests : IDisposable
	{
		private readonly string dir;

		public PhotoDataTests()
		{
			// The program's services run as a fresh install in a temporary home.
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			dir = Path.Combine(Path.GetTempPath(), "pf-photos-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			try { Directory.Delete(dir, true); } catch {}
		}

		[Fact]
		public void FolderAddedToArchiveIsThereAfterSaveAndReload()
		{
			WriteJpeg("one.jpg", "2004:05:06 07:08:09", 0);
			PhotoArchive.AddPhotoFolder(new PhotoFolder(dir));
			PhotoArchive.Save();

			// Re-initialising reloads the archive from the application data directory, so the
			// folder found next must come from what Save wrote.
			PhotoArchive.Initialize(PhotoSystem.ApplicationDataDirectory);

			PhotoFolder folder = PhotoArchive.FindPhotoFolder(dir);
			Assert.NotNull(folder);
			Assert.Equal(1, folder.Count);
			Assert.Equal("one", ((PhotoInfo)folder[0]).Name);
		}

		[Fact]
		public void DateTakenComesFromExif()
		{
			PhotoInfo photo = new PhotoInfo(WriteJpeg("dated.jpg", "2004:05:06 07:08:09", 0));

			Assert.True(photo.DateExists);
			Assert.Equal(new DateTime(2004, 5, 6, 7, 8, 9), photo.DateTakenDateTime);
		}

		[Fact]
		public void RenameMovesFileAndCacheEntry()
		{
			string oldPath = WriteJpeg("before.jpg", "2004:05:06 07:08:09", 0);
			PhotoArchive.AddPhotoFolder(new PhotoFolder(dir));
			PhotoInfo photo = new PhotoInfo(oldPath);
			// A thumbnail is cached first so the rename can be seen moving it: afterwards the old
			// photo's entry is dirty and the renamed one's is clean.
			ImageCache.CacheThumbnail(photo, ImageCache.DefaultThumbnailSize);

			PhotoInfo renamed = PhotoArchive.FindPhoto(photo).RenamePhoto(photo, "after", false);

			Assert.False(File.Exists(oldPath));
			Assert.True(File.Exists(Path.Combine(dir, "after.jpg")));
			Assert.True(ImageCache.IsThumbnailDirty(photo));
			Assert.False(ImageCache.IsThumbnailDirty(renamed));
			Assert.Equal(renamed, PhotoArchive.FindPhotoFolder(dir)[0]);
		}

		/// <summary>
		/// The files are c dated 2001 with 2000 padding bytes, a dated 2002 with 4000, and b dated
		/// 2003 with none. That gives the size order b c a and the date order c a b. No title is
		/// set here, and MyTitle expects the filename order.
		/// </summary>
		[Theory]
		[InlineData(PhotoAttributes.Filename, "a b c")]
		[InlineData(PhotoAttributes.FileSize, "b c a")]
		[InlineData(PhotoAttributes.DateTaken, "c a b")]
		[InlineData(PhotoAttributes.MyTitle, "a b c")]
		public void SortFieldOrdersThePhotos(PhotoAttributes field, string expected)
		{
			WriteJpeg("c.jpg", "2001:01:01 00:00:00", 2000);
			WriteJpeg("a.jpg", "2002:01:01 00:00:00", 4000);
			WriteJpeg("b.jpg", "2003:01:01 00:00:00", 0);
			PhotoFolder folder = new PhotoFolder(dir);

			folder.SortField = field;

			ArrayList names = new ArrayList();
			foreach (PhotoInfo photo in folder)
				names.Add(photo.Name);
			Assert.Equal(expected, String.Join(" ", (string[])names.ToArray(typeof(string))));
		}

		[Fact]
		public void RenameToAnExistingNameRaisesDuplicatePhotoException()
		{
			string first = WriteJpeg("first.jpg", "2004:05:06 07:08:09", 0);
			WriteJpeg("second.jpg", "2004:05:06 07:08:09", 0);
			PhotoFolder folder = new PhotoFolder(dir);

			Assert.Throws<DuplicatePhotoException>(delegate { folder.RenamePhoto(new PhotoInfo(first), "second", false); });
			// The failed rename leaves the original file in place.
			Assert.True(File.Exists(first));
		}

		/// <summary>
		/// Writes a small JPEG whose EXIF header holds the date taken (DateTimeOriginal), padded
		/// with a comment segment of the given size.
		/// </summary>
		private string WriteJpeg(string name, string dateTaken, int padding)
		{
			byte[] jpeg;
			using (Bitmap bmp = new Bitmap(16, 12))
			using (MemoryStream ms = new MemoryStream())
			{
				using (Graphics g = Graphics.FromImage(bmp))
					g.Clear(Color.SteelBlue);
				bmp.Save(ms, ImageFormat.Jpeg);
				jpeg = ms.ToArray();
			}

			// TIFF header, IFD0 with the Exif IFD pointer, Exif IFD with DateTimeOriginal.
			MemoryStream tiff = new MemoryStream();
			BinaryWriter w = new BinaryWriter(tiff);
			// Little-endian TIFF header: II, then 42, then the first IFD at offset 8.
			w.Write(Encoding.ASCII.GetBytes("II")); w.Write((ushort)42); w.Write(8u);
			// IFD0 has one entry: tag 0x8769, type LONG (4), count 1, pointing to the Exif IFD at
			// offset 26. That is 8 header bytes plus 2 count bytes, 12 entry bytes and 4 next-IFD
			// bytes. A next offset of 0 ends the chain.
			w.Write((ushort)1); w.Write((ushort)0x8769); w.Write((ushort)4); w.Write(1u); w.Write(26u); w.Write(0u);
			// The Exif IFD has one entry: tag 0x9003, type ASCII (2), 20 characters (19 for the
			// date plus its NUL), with the data at offset 44 = 26 + 18.
			w.Write((ushort)1); w.Write((ushort)0x9003); w.Write((ushort)2); w.Write(20u); w.Write(44u); w.Write(0u);
			w.Write(Encoding.ASCII.GetBytes(dateTaken + "\0"));
			byte[] exif = tiff.ToArray();

			string path = Path.Combine(dir, name);
			using (FileStream f = File.Create(path))
			{
				// The SOI marker (the first two bytes) goes first so the inserted segments follow
				// it; the rest of the encoded JPEG is then copied unchanged.
				f.Write(jpeg, 0, 2);
				// The APP1 payload starts with Exif and two NUL bytes, followed by the TIFF block.
				WriteSegment(f, 0xE1, Combine(Encoding.ASCII.GetBytes("Exif\0\0"), exif));
				if (padding > 0)
					WriteSegment(f, 0xFE, new byte[padding]);
				f.Write(jpeg, 2, jpeg.Length - 2);
			}
			return path;
		}

		private static void WriteSegment(Stream s, int marker, byte[] data)
		{
			// The length field counts its own two bytes but not the marker, and is written high
			// byte first. Two bytes hold up to 65535, so data is limited to 65533 bytes.
			int length = data.Length + 2;
			s.WriteByte(0xFF); s.WriteByte((byte)marker);
			s.WriteByte((byte)(length >> 8)); s.WriteByte((byte)length);
			s.Write(data, 0, data.Length);
		}

		private static byte[] Combine(byte[] a, byte[] b)
		{
			byte[] r = new byte[a.Length + b.Length];
			a.CopyTo(r, 0);
			b.CopyTo(r, a.Length);
			return r;
		}
	}
}
