using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using LowLib;
using POLYIMAGE2Lib;
using static BrinoVik.Win32;

namespace PhotoFinaleCore
{
	/// <summary>
	/// Helpers shared by the core and the program: file names and types, loading and saving
	/// photos, thumbnails, bitmaps and embedded art, the screen, and the checks of the order form.
	/// </summary>
	public partial class Utility
	{
		private Utility()
		{
		}

		/// <summary>
		/// The longest full path a file may have.
		/// </summary>
		public const int MAX_PATH = 260;

		// Characters no file name may hold on Windows (the photos may go there), and on Linux.
		private static readonly char[] invalidFilenameCharacters = new char[] {
			'\\', '/', ':', '*', '?', '"', '<', '>', '|', '\0' };

		#region File types

		/// <summary>
		/// Filter of the open dialogs: every photo type that can be read.
		/// </summary>
		public static string FileTypeFilterRead
		{
			get
			{
				return "All Photos (*.jpg;*.jpeg;*.bmp;*.png;*.tif;*.tiff;*.gif)|*.jpg;*.jpeg;*.jpe;*.bmp;*.png;*.tif;*.tiff;*.gif|" +
					"JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg;*.jpe|" +
					"Bitmap (*.bmp)|*.bmp|" +
					"PNG (*.png)|*.png|" +
					"TIFF (*.tif;*.tiff)|*.tif;*.tiff|" +
					"GIF (*.gif)|*.gif|" +
					"All Files (*.*)|*.*";
			}
		}

		/// <summary>
		/// Filter of the save dialogs: the types that can be read and written.
		/// </summary>
		public static string FileTypeFilterReadWrite
		{
			get
			{
				return "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|" +
					"Bitmap (*.bmp)|*.bmp|" +
					"PNG (*.png)|*.png|" +
					"TIFF (*.tif;*.tiff)|*.tif;*.tiff";
			}
		}

		/// <summary>
		/// One '|'-separated entry per entry of FileTypeFilterReadWrite: the caption of that
		/// type's options, or empty where the type has none.
		/// </summary>
		public static string FileTypeOptionFilterReadWrite
		{
			get { return "JPEG Options|||"; }
		}

		/// <summary>
		/// The format a file of this name is saved in, by its extension; UnknownType where none
		/// fits.
		/// </summary>
		public static FormatType GetFileExtensionFormat(string path)
		{
			string extension = Path.GetExtension(path).ToLower(CultureInfo.InvariantCulture);
			switch (extension)
			{
				case ".jpg":
				case ".jpeg":
				case ".jpe":
				case ".jfif":
					return FormatType.JPEG;
				case ".bmp":
					return FormatType.FormatBMP;
				case ".png":
					return FormatType.FormatPNG;
				case ".tif":
				case ".tiff":
					return FormatType.FormatTIFF;
				case ".gif":
					return FormatType.FormatGIF;
				case ".avi":
					return FormatType.fmtTypeAVI;
				default:
					return FormatType.UnknownType;
			}
		}

		#endregion

		#region Photos

		/// <summary>
		/// Reads a photo file; throws if it cannot be read.
		/// </summary>
		public static PhotoImage LoadPhotoImage(string path)
		{
			return JPeg.Load(path);
		}

		/// <summary>
		/// Writes the image in the format. A JPEG takes the quality (1..100; 0 means the default,
		/// 95) and keeps the metadata (EXIF and the like) of the original file, when one is given.
		/// The original is read before the file is written, so it may be the same file.
		/// </summary>
		public static void SavePhotoImage(PhotoImage image, string path, string originalPath, FormatType format, int quality)
		{
			if (format == FormatType.JPEG)
			{
				byte[] original = null;
				if (originalPath != null && File.Exists(originalPath))
					original = File.ReadAllBytes(originalPath);
				if (quality <= 0)
					quality = 95;
				byte[] data = JPeg.Encode(image.Bitmap, Math.Min(quality, 100), original, false);
				File.WriteAllBytes(path, data);
				return;
			}

			ImageFormat imageFormat;
			switch (format)
			{
				case FormatType.FormatBMP:
					imageFormat = ImageFormat.Bmp;
					break;
				case FormatType.FormatPNG:
					imageFormat = ImageFormat.Png;
					break;
				case FormatType.FormatTIFF:
					imageFormat = ImageFormat.Tiff;
					break;
				case FormatType.FormatGIF:
					imageFormat = ImageFormat.Gif;
					break;
				default:
					throw new ArgumentException("Photos cannot be saved in this format: " + format, "format");
			}

			MemoryStream ms = new MemoryStream();
			if (format == FormatType.FormatBMP)
			{
				// a bitmap file without an alpha channel, as other programs expect
				using (Bitmap opaque = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
				{
					using (Graphics g = Graphics.FromImage(opaque))
					{
						g.Clear(Color.White);
						g.DrawImageUnscaled(image.Bitmap, 0, 0);
					}
					opaque.Save(ms, imageFormat);
				}
			}
			else
			{
				image.Bitmap.Save(ms, imageFormat);
			}
			File.WriteAllBytes(path, ms.ToArray());
		}

		/// <summary>
		/// The photo scaled to fit the size (never enlarged); null if it cannot be read.
		/// </summary>
		public static Bitmap CreateThumbnail(PhotoInfo photoInfo, Size size)
		{
			return CreateScaledPhoto(photoInfo, size);
		}

		/// <summary>
		/// The photo scaled to fit the constraint (never enlarged); null if it cannot be read.
		/// </summary>
		public static Bitmap CreateScaledPhoto(PhotoInfo photoInfo, Size constraint)
		{
			try
			{
				byte[] data = File.ReadAllBytes(photoInfo.FileInfo.FullName);
				using (MemoryStream ms = new MemoryStream(data))
				using (Bitmap source = new Bitmap(ms))
				{
					Size size = source.Size;
					if (size.Width > constraint.Width || size.Height > constraint.Height)
						size = FitRectangleWithAspectRatio(constraint, source.Size);
					return CopyBitmap(source, size);
				}
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return null;
			}
		}

		#endregion

		#region Bitmaps

		/// <summary>
		/// The largest size with the image's aspect ratio that fits in the container. A 4000 x
		/// 3000 photo in a 960 x 540 box gives 720 x 540.
		/// </summary>
		public static Size FitRectangleWithAspectRatio(Size container, Size image)
		{
			if (image.Width <= 0 || image.Height <= 0 || container.Width <= 0 || container.Height <= 0)
				return Size.Empty;

			// compare the aspect ratios without rounding: image.W / image.H against container.W / container.H
			if ((long)image.Width * container.Height >= (long)container.Width * image.Height)
			{
				int height = (int)Math.Round((double)container.Width * image.Height / image.Width);
				return new Size(container.Width, Math.Max(1, height));
			}
			else
			{
				int width = (int)Math.Round((double)container.Height * image.Width / image.Height);
				return new Size(Math.Max(1, width), container.Height);
			}
		}

		/// <summary>
		/// A copy that no longer depends on the source (nor on its file).
		/// </summary>
		public static Bitmap CopyBitmap(Bitmap source)
		{
			return CopyBitmap(source, source.Size);
		}

		/// <summary>
		/// A copy scaled to the size.
		/// </summary>
		public static Bitmap CopyBitmap(Bitmap source, Size size)
		{
			Bitmap result = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.CompositingMode = CompositingMode.SourceCopy;
				if (size == source.Size)
				{
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
					g.DrawImage(source, new Rectangle(0, 0, size.Width, size.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
				}
				else
				{
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.PixelOffsetMode = PixelOffsetMode.HighQuality;
					using (ImageAttributes attributes = new ImageAttributes())
					{
						// keeps the edges from fading into the background
						attributes.SetWrapMode(WrapMode.TileFlipXY);
						g.DrawImage(source, new Rectangle(0, 0, result.Width, result.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Paints the corners of the image area in the background colour, so it shows with
		/// rounded corners.
		/// </summary>
		public static void DrawRoundedCorners(Graphics g, Point topLeft, Size size, Color backColor)
		{
			int radius = Math.Min(4, Math.Min(size.Width, size.Height) / 2);
			if (radius <= 0)
				return;
			int d = radius * 2;
			int left = topLeft.X;
			int top = topLeft.Y;
			int right = topLeft.X + size.Width;
			int bottom = topLeft.Y + size.Height;

			using (SolidBrush brush = new SolidBrush(backColor))
			{
				FillCorner(g, brush, new Point(left, top), new Rectangle(left, top, d, d), 180);
				FillCorner(g, brush, new Point(right, top), new Rectangle(right - d, top, d, d), 270);
				FillCorner(g, brush, new Point(right, bottom), new Rectangle(right - d, bottom - d, d, d), 0);
				FillCorner(g, brush, new Point(left, bottom), new Rectangle(left, bottom - d, d, d), 90);
			}
		}

		/// <summary>
		/// Fills between the corner point and the quarter circle of the arc rectangle that starts
		/// at the angle.
		/// </summary>
		private static void FillCorner(Graphics g, Brush brush, Point corner, Rectangle arc, float startAngle)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddArc(arc, startAngle, 90);
				path.AddLine(path.GetLastPoint(), corner);
				path.CloseFigure();
				g.FillPath(brush, path);
			}
		}

		/// <summary>
		/// An image embedded in the assembly. Where it is missing a blank placeholder is given
		/// instead, never null.
		/// </summary>
		public static Bitmap GetAssemblyBitmap(Assembly assembly, string resourceName)
		{
			try
			{
				using (Stream stream = assembly.GetManifestResourceStream(resourceName))
				{
					if (stream != null)
					{
						using (Bitmap bitmap = new Bitmap(stream))
						{
							return CopyBitmap(bitmap);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
			Log.TraceAlways("Embedded image missing: " + resourceName);
			return new Bitmap(32, 32, PixelFormat.Format32bppArgb);
		}

		/// <summary>
		/// A cursor embedded in the assembly; the cross where it is missing.
		/// </summary>
		public static Cursor GetAssemblyCursor(Assembly assembly, string resourceName)
		{
			try
			{
				Stream stream = assembly.GetManifestResourceStream(resourceName);
				if (stream != null)
				{
					using (stream)
					{
						return new Cursor(stream);
					}
				}
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
			return Cursors.Cross;
		}

		#endregion

		#region Text

		/// <summary>
		/// The size the text takes in the font, wrapped at maxWidth pixels.
		/// </summary>
		public static Size MeasureString(string text, Font font, int maxWidth)
		{
			if (text == null || text == "")
				return Size.Empty;
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			// libgdiplus rounds each letter's width to whole pixels, so the text is measured ten
			// times as large. GDI+ on Windows also adds 1/6 em at each end; the web pages' spans
			// leave room by that, so the browser does not wrap them.
			using (Font large = new Font(font.FontFamily, font.Size * 10, font.Style, font.Unit))
			{
				SizeF size = g.MeasureString(text, large, maxWidth * 10);
				float padding = font.SizeInPoints * g.DpiX / 72f / 3f;
				return new Size((int)Math.Ceiling(Math.Min(size.Width / 10 + padding, maxWidth)), (int)Math.Ceiling(size.Height / 10));
			}
		}

		/// <summary>
		/// The megapixels of a photo of this size, one decimal, e.g. "3.1"; empty when the size is
		/// not known.
		/// </summary>
		public static string MegaPixelsString(int width, int height)
		{
			if (width <= 0 || height <= 0)
				return "";
			return ((float)width * (float)height / 1000000f).ToString("0.0");
		}

		/// <summary>
		/// A file name as it is shown: a name all in capitals (as cameras write them) starts with a
		/// capital and goes on in small letters, "IMG_0012.JPG" gives "Img_0012.jpg". Other names
		/// are shown as they are.
		/// </summary>
		public static string ToNiceCasing(string name)
		{
			if (name == null || name == "")
				return name;
			if (name.ToUpper() != name)
				return name;
			string lower = name.ToLower();
			return Char.ToUpper(lower[0]) + lower.Substring(1);
		}

		/// <summary>
		/// The name with its trailing number raised by one: "Web Page 3" gives "Web Page 4", and a
		/// name without a number gets " 2".
		/// </summary>
		public static string GetIncrementedName(string name)
		{
			Match match = Regex.Match(name, @"^(.*?)(\d+)$");
			if (match.Success)
			{
				long number = long.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) + 1;
				return match.Groups[1].Value + number.ToString(CultureInfo.InvariantCulture);
			}
			return name + " 2";
		}

		#endregion

		#region Files and folders

		/// <summary>
		/// The path of a shell folder of the user.
		/// </summary>
		public static string GetShellFolder(FolderID folder)
		{
			string path = "";
			switch (folder)
			{
				case FolderID.MyPictures:
					path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
					break;
				case FolderID.Desktop:
					path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
					break;
			}
			if (path == null || path == "")
				path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			return path;
		}

		/// <summary>
		/// Where a photo that has no file yet (pasted, scanned) is offered to be saved.
		/// </summary>
		public static string GetDefaultFileName()
		{
			return Path.Combine(GetShellFolder(FolderID.MyPictures), "Untitled.jpg");
		}

		public static bool IsValidFilename(string name)
		{
			if (name == null || name.Trim() == "")
				return false;
			if (name.IndexOfAny(invalidFilenameCharacters) >= 0)
				return false;
			// "." and ".." name folders, and Windows drops trailing dots and spaces
			if (name.Trim().Trim('.') == "" || name.EndsWith(".") || name.EndsWith(" "))
				return false;
			return true;
		}

		public static string RemoveInvalidFilenameCharacters(string name)
		{
			if (name == null)
				return name;
			StringBuilder sb = new StringBuilder(name.Length);
			foreach (char c in name)
			{
				if (Array.IndexOf(invalidFilenameCharacters, c) < 0)
					sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// The path, or where a file of that name exists already, the first free one of "name
		/// (2).ext", "name (3).ext", ... A path without an extension counts as used also when a
		/// file of that name with any extension exists, because the extension is added later.
		/// </summary>
		public static string GetUnusedFileName(string path)
		{
			if (!FileNameUsed(path))
				return path;
			string directory = Path.GetDirectoryName(path);
			string name = Path.GetFileNameWithoutExtension(path);
			string extension = Path.GetExtension(path);
			for (int i = 2; ; i++)
			{
				string candidate = Path.Combine(directory, name + " (" + i + ")" + extension);
				if (!FileNameUsed(candidate))
					return candidate;
			}
		}

		private static bool FileNameUsed(string path)
		{
			if (File.Exists(path) || Directory.Exists(path))
				return true;
			if (Path.GetExtension(path) == "")
			{
				string directory = Path.GetDirectoryName(path);
				if (directory != null && directory != "" && Directory.Exists(directory))
					return Directory.GetFiles(directory, Path.GetFileName(path) + ".*").Length > 0;
			}
			return false;
		}

		/// <summary>
		/// The last part of a folder path, "C:\Photos\Trip" or "/home/ann/Trip/" gives "Trip".
		/// </summary>
		public static string GetDirectoryNameWithoutPath(string path)
		{
			if (path == null)
				return "";
			string trimmed = path.TrimEnd('\\', '/');
			int index = trimmed.LastIndexOfAny(new char[] { '\\', '/' });
			return trimmed.Substring(index + 1);
		}

		/// <summary>
		/// A new folder under baseDirectory for the photos of today, named by the date.
		/// </summary>
		public static string GetNewPicturesFolder(string baseDirectory)
		{
			return GetNewPicturesFolder(baseDirectory, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// baseDirectory\subDirectory, or where that exists already the first free one of
		/// "subDirectory (2)", "subDirectory (3)", ...
		/// </summary>
		public static string GetNewPicturesFolder(string baseDirectory, string subDirectory)
		{
			string path = Path.Combine(baseDirectory, subDirectory);
			for (int i = 2; Directory.Exists(path) || File.Exists(path); i++)
				path = Path.Combine(baseDirectory, subDirectory + " (" + i + ")");
			return path;
		}

		/// <summary>
		/// Empties the directory as the options say (its files, its subdirectories); the directory
		/// itself stays.
		/// </summary>
		public static void DeleteDirectoryContents(string directory, DeleteDirectoryOptions options)
		{
			DirectoryInfo info = new DirectoryInfo(directory);
			if (!info.Exists)
				return;
			if ((options & DeleteDirectoryOptions.Files) != 0)
			{
				foreach (FileInfo file in info.GetFiles())
				{
					file.Attributes = FileAttributes.Normal;
					file.Delete();
				}
			}
			if ((options & DeleteDirectoryOptions.Directories) != 0)
			{
				foreach (DirectoryInfo subDirectory in info.GetDirectories())
					subDirectory.Delete(true);
			}
		}

		#endregion

		#region Web

		/// <summary>
		/// True while a network interface other than the loopback one is up (Mono's
		/// GetIsNetworkAvailable also counts the loopback interface).
		/// </summary>
		public static bool InternetConnected
		{
			get
			{
				try
				{
					foreach (NetworkInterface network in NetworkInterface.GetAllNetworkInterfaces())
					{
						if (network.NetworkInterfaceType != NetworkInterfaceType.Loopback && network.OperationalStatus == OperationalStatus.Up)
							return true;
					}
					return false;
				}
				catch (Exception ex)
				{
					Log.Exception(ex);
					return false;
				}
			}
		}

		/// <summary>
		/// Downloads the image into the directory (which ends with a separator), under the file
		/// name of its address. Throws when the download fails.
		/// </summary>
		public static void SaveWebImage(string url, string directory)
		{
			Directory.CreateDirectory(directory);
			using (WebClient client = new WebClient())
			{
				client.DownloadFile(url, directory + GetUrlFilename(url));
			}
		}

		/// <summary>
		/// The file name part of an address, "http://host/logos/a%20b.gif?x=1" gives "a b.gif".
		/// </summary>
		public static string GetUrlFilename(string url)
		{
			string path = url;
			int query = path.IndexOfAny(new char[] { '?', '#' });
			if (query >= 0)
				path = path.Substring(0, query);
			path = path.TrimEnd('/');
			int slash = path.LastIndexOf('/');
			return Uri.UnescapeDataString(path.Substring(slash + 1));
		}

		/// <summary>
		/// The co-brand id of an account name: the number it ends with (the dealer's id), 0 if it
		/// has none.
		/// </summary>
		public static int GetCoBrandFromAccountName(string accountName)
		{
			if (accountName == null)
				return 0;
			Match match = Regex.Match(accountName.Trim(), @"(\d+)$");
			int id;
			if (match.Success && int.TryParse(match.Groups[1].Value, NumberStyles.None, CultureInfo.InvariantCulture, out id))
				return id;
			return 0;
		}

		/// <summary>
		/// The account name of a co-brand id, the id written out; GetCoBrandFromAccountName gives
		/// the id back.
		/// </summary>
		public static string GetAccountNameFromCoBrand(int id)
		{
			return id.ToString(CultureInfo.InvariantCulture);
		}

		#endregion

		#region Screen

		public static float ScreenDpi
		{
			get
			{
				try
				{
					using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
					{
						return g.DpiX;
					}
				}
				catch (Exception ex)
				{
					Log.Exception(ex);
					return 96f;
				}
			}
		}

		/// <summary>
		/// Small up to 800 pixels wide, Medium below 1280, Large from 1280.
		/// </summary>
		public static ScreenSize ScreenSize
		{
			get
			{
				int width = Screen.PrimaryScreen.Bounds.Width;
				if (width <= 800)
					return ScreenSize.Small;
				if (width < 1280)
					return ScreenSize.Medium;
				return ScreenSize.Large;
			}
		}

		#endregion

		#region Order form checks

		private static readonly string[] stateAbbreviations = new string[] {
			"AL", "AK", "AZ", "AR", "CA", "CO", "CT", "DE", "DC", "FL", "GA", "HI", "ID", "IL", "IN",
			"IA", "KS", "KY", "LA", "ME", "MD", "MA", "MI", "MN", "MS", "MO", "MT", "NE", "NV", "NH",
			"NJ", "NM", "NY", "NC", "ND", "OH", "OK", "OR", "PA", "RI", "SC", "SD", "TN", "TX", "UT",
			"VT", "VA", "WA", "WV", "WI", "WY", "AS", "GU", "MP", "PR", "VI", "AA", "AE", "AP" };

		public static bool IsValidName(string name)
		{
			return name != null && name.Trim() != "";
		}

		public static bool IsValidAddress(string address)
		{
			return address != null && address.Trim() != "";
		}

		public static bool IsValidCity(string city)
		{
			return city != null && city.Trim() != "";
		}

		/// <summary>
		/// A two letter state abbreviation.
		/// </summary>
		public static bool IsValidState(string state)
		{
			if (state == null)
				return false;
			return Array.IndexOf(stateAbbreviations, state.Trim().ToUpper(CultureInfo.InvariantCulture)) >= 0;
		}

		/// <summary>
		/// A ZIP code, 12345 or 12345-6789, for a valid state.
		/// </summary>
		public static bool IsValidZip(string zip, string state)
		{
			if (zip == null || !IsValidState(state))
				return false;
			return Regex.IsMatch(zip.Trim(), @"^\d{5}(-?\d{4})?$");
		}

		public static bool IsValidEMail(string address)
		{
			if (address == null)
				return false;
			return Regex.IsMatch(address.Trim(), @"^[^@\s]+@[^@\s\.]+(\.[^@\s\.]+)+$");
		}

		/// <summary>
		/// A phone number with its area code: ten digits or more.
		/// </summary>
		public static bool IsValidPhoneNumber(string phone)
		{
			if (phone == null)
				return false;
			int digits = 0;
			foreach (char c in phone)
			{
				if (Char.IsDigit(c))
					digits++;
				else if (" ()-.+/".IndexOf(c) < 0)
					return false;
			}
			return digits >= 10;
		}

		/// <summary>
		/// 13 to 19 digits (spaces and dashes allowed) that pass the Luhn check.
		/// </summary>
		public static bool IsValidCreditCardNumber(string number)
		{
			if (number == null)
				return false;
			string digits = number.Replace(" ", "").Replace("-", "");
			if (!Regex.IsMatch(digits, @"^\d{13,19}$"))
				return false;
			int sum = 0;
			bool doubleIt = false;
			for (int i = digits.Length - 1; i >= 0; i--)
			{
				int d = digits[i] - '0';
				if (doubleIt)
				{
					d *= 2;
					if (d > 9)
						d -= 9;
				}
				sum += d;
				doubleIt = !doubleIt;
			}
			return sum % 10 == 0;
		}

		/// <summary>
		/// The card verification code: 3 or 4 digits.
		/// </summary>
		public static bool IsValidCcv(string ccv)
		{
			return ccv != null && Regex.IsMatch(ccv.Trim(), @"^\d{3,4}$");
		}

		#endregion
	}
}
