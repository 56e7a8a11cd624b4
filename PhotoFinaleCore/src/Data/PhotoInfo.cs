/*
 * Represents one image file by its absolute path and reads its pixel size and a set of EXIF header
 * fields lazily, at most once, into fields that every attribute getter returns. Each getter first
 * calls ReadImageAttributes, which checks the attributesRead flag under a lock, opens the image
 * through System.Drawing, takes its size and hands it to ReadExif. ReadExif decodes the property
 * items with the ASCII, SHORT and RATIONAL helpers into display strings. A failed read leaves 0 x
 * 0 and empty strings, and MarkAsDirty clears the flag so the next getter reads the file again.
 * Equality and hashing use the full path, ignoring case only where the directory separator is a
 * backslash.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace PhotoFinaleCore
{
	/// <summary>
	/// Describes one photo file. The attributes (size and EXIF header values) are read from the
	/// file the first time they are needed and kept until MarkAsDirty; they are serialized with
	/// the collections that hold the photo.
	/// </summary>
	[Serializable()]
	public class PhotoInfo
	{
		#region EXIF tags
		/// <summary>
		/// These ids are compared with PropertyItem.Id in ReadExif, and any item whose id is not
		/// listed here is ignored.
		/// </summary>
		private const int TagMake = 0x010F;
		private const int TagModel = 0x0110;
		private const int TagOrientation = 0x0112;
		private const int TagXResolution = 0x011A;
		private const int TagResolutionUnit = 0x0128;
		private const int TagDateTime = 0x0132;
		private const int TagExposureTime = 0x829A;
		private const int TagFNumber = 0x829D;
		private const int TagISOSpeed = 0x8827;
		private const int TagDateTimeOriginal = 0x9003;
		private const int TagDateTimeDigitized = 0x9004;
		private const int TagFlash = 0x9209;
		private const int TagFocalLength = 0x920A;
		private const int TagColorSpace = 0xA001;
		#endregion

		#region Fields
		/// <summary>
		/// Always an absolute path, because both constructors produce one. It is the identity used
		/// by Equals, GetHashCode and ToString, and the path the image is opened from.
		/// </summary>
		private string fullName;
		/// <summary>
		/// This field is not serialized, so after deserialization it is null and the FileInfo
		/// getter rebuilds it from fullName.
		/// </summary>
		[NonSerialized()]
		private FileInfo fileInfo;

		// The title given when the photo was renamed from its caption; null means the file name.
		internal string myTitle;

		/// <summary>
		/// Set after the first read attempt, even one that failed, and cleared only by MarkAsDirty.
		/// Because the flag and the values are serialized together, a deserialized photo keeps its
		/// cached attributes without reopening the file.
		/// </summary>
		private bool attributesRead;
		private int width;
		private int height;
		private bool dateExists;
		/// <summary>
		/// This value is only meaningful when dateExists is true; otherwise ClearAttributes leaves
		/// it at DateTime.MinValue.
		/// </summary>
		private DateTime dateTaken;
		/// <summary>
		/// The string attributes start empty, so a tag missing from the file reads as "" rather
		/// than null.
		/// </summary>
		private string cameraManufacturer = "";
		private string cameraModel = "";
		private string exposureTime = "";
		private string fNumber = "";
		private string isoSpeed = "";
		private string cameraFocalLength = "";
		private string flashFired = "";
		private string colorSpace = "";
		private string orientation = "";
		private string dpi = "";
		#endregion

		#region Constructors
		/// <summary>
		/// GetFullPath resolves a relative path against the current directory, so two different
		/// relative spellings of the same file still give equal PhotoInfo objects.
		/// </summary>
		public PhotoInfo(string path)
		{
			this.fullName = Path.GetFullPath(path);
		}

		public PhotoInfo(FileInfo fileInfo)
		{
			this.fullName = fileInfo.FullName;
			this.fileInfo = fileInfo;
		}
		#endregion

		#region File
		public FileInfo FileInfo
		{
			get
			{
				if (fileInfo == null)
					fileInfo = new FileInfo(fullName);
				return fileInfo;
			}
		}

		/// <summary>
		/// The file name without its extension.
		/// </summary>
		public string Name
		{
			get { return Path.GetFileNameWithoutExtension(fullName); }
		}

		/// <summary>
		/// The file name with its extension.
		/// </summary>
		public string FileName
		{
			get { return Path.GetFileName(fullName); }
		}

		/// <summary>
		/// Falls back to the file name without extension when no title was set, and MyDescription
		/// returns the same text.
		/// </summary>
		public string MyTitle
		{
			get { return myTitle != null ? myTitle : Name; }
		}

		public string MyDescription
		{
			get { return MyTitle; }
		}
		#endregion

		#region Image attributes
		public int Width
		{
			get { ReadImageAttributes(); return width; }
		}

		public int Height
		{
			get { ReadImageAttributes(); return height; }
		}

		/// <summary>
		/// Both values are cast to float before multiplying, so a large size cannot overflow int;
		/// for example, 3000 x 2000 gives 6000000 / 1000000 = 6.0.
		/// </summary>
		public float MegaPixels
		{
			get { return (float)Width * (float)Height / 1000000f; }
		}

		public string MegaPixelsString
		{
			get { return Utility.MegaPixelsString(Width, Height); }
		}

		public string DimensionsString
		{
			get
			{
				// A zero side only happens for a file that could not be read, which shows as ""; a
				// 640 by 480 image gives "640 x 480".
				if (Width == 0 || Height == 0)
					return "";
				return Width + " x " + Height;
			}
		}

		public bool DateExists
		{
			get { ReadImageAttributes(); return dateExists; }
		}

		public DateTime DateTakenDateTime
		{
			get { ReadImageAttributes(); return dateTaken; }
		}

		public string DateTakenString
		{
			get
			{
				if (!DateExists)
					return "";
				// Calling DateExists above has already run the read, so dateTaken is current here;
				// "g" formats it as the current culture's short date and short time.
				return dateTaken.ToString("g");
			}
		}

		public string CameraManufacturer
		{
			get { ReadImageAttributes(); return cameraManufacturer; }
		}

		public string CameraModel
		{
			get { ReadImageAttributes(); return cameraModel; }
		}

		public string ExposureTime
		{
			get { ReadImageAttributes(); return exposureTime; }
		}

		public string FNumber
		{
			get { ReadImageAttributes(); return fNumber; }
		}

		public string ISOSpeed
		{
			get { ReadImageAttributes(); return isoSpeed; }
		}

		public string CameraFocalLength
		{
			get { ReadImageAttributes(); return cameraFocalLength; }
		}

		public string FlashFired
		{
			get { ReadImageAttributes(); return flashFired; }
		}

		public string ColorSpace
		{
			get { ReadImageAttributes(); return colorSpace; }
		}

		public string Orientation
		{
			get { ReadImageAttributes(); return orientation; }
		}

		public string DPI
		{
			get { ReadImageAttributes(); return dpi; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Reads the size and the EXIF header of the file, unless already read. A file that is
		/// missing or is no readable image gets a size of 0 x 0 and empty attributes.
		/// </summary>
		public void ReadImageAttributes()
		{
			// The flag is checked inside the lock, so two threads calling getters at the same time
			// open the file only once.
			lock (this)
			{
				if (attributesRead)
					return;
				// Clearing first means that after MarkAsDirty, a tag the file no longer has does
				// not keep its old value.
				ClearAttributes();
				try
				{
					// Loaded from the file, not from a stream: libgdiplus reads the EXIF header
					// (PropertyItems) only for images opened from a file.
					using (Image image = Image.FromFile(fullName))
					{
						width = image.Width;
						height = image.Height;
						ReadExif(image);
					}
				}
				catch (Exception)
				{
					// Drops whatever was filled in before the exception, such as a width already
					// set, so a failed read shows no attributes at all.
					ClearAttributes();
				}
				// The flag is set even after a failure, so an unreadable file is not reopened by
				// every getter.
				attributesRead = true;
			}
		}

		/// <summary>
		/// Forgets the attributes read so far; the next access reads the file again.
		/// </summary>
		public void MarkAsDirty()
		{
			lock (this)
			{
				// The cached values stay in place here; the next read replaces them after
				// ClearAttributes. The FileInfo is refreshed only if it was ever created.
				attributesRead = false;
				if (fileInfo != null)
					fileInfo.Refresh();
			}
		}

		public override bool Equals(object obj)
		{
			PhotoInfo other = obj as PhotoInfo;
			if (other == null)
				return false;
			// String.Compare with a bool compares with the current culture, and case is ignored
			// only where IgnoreCase holds.
			return String.Compare(fullName, other.fullName, IgnoreCase) == 0;
		}

		public override int GetHashCode()
		{
			// Lower-casing with the invariant culture gives paths that differ only in case, which
			// Equals treats as equal, the same hash.
			return IgnoreCase ? fullName.ToLower(CultureInfo.InvariantCulture).GetHashCode() : fullName.GetHashCode();
		}

		public override string ToString()
		{
			return fullName;
		}

		/// <summary>
		/// File names compare without case on Windows only.
		/// </summary>
		private static bool IgnoreCase
		{
			get { return Path.DirectorySeparatorChar == '\\'; }
		}
		#endregion

		#region EXIF reading
		private void ClearAttributes()
		{
			width = 0;
			height = 0;
			dateExists = false;
			dateTaken = DateTime.MinValue;
			cameraManufacturer = "";
			cameraModel = "";
			exposureTime = "";
			fNumber = "";
			isoSpeed = "";
			cameraFocalLength = "";
			flashFired = "";
			colorSpace = "";
			orientation = "";
			dpi = "";
		}

		/// <summary>
		/// If PropertyItems throws, the method returns at once, so the image size is kept while
		/// every EXIF string stays empty.
		/// </summary>
		private void ReadExif(Image image)
		{
			PropertyItem[] items;
			try
			{
				items = image.PropertyItems;
			}
			catch (Exception)
			{
				return;
			}

			string date = null;
			string dateOriginal = null;
			string dateDigitized = null;
			// When the resolution-unit tag is absent, the default of 2 leaves xResolution
			// unconverted.
			int resolutionUnit = 2;
			double xResolution = 0;

			foreach (PropertyItem item in items)
			{
				// Empty values are skipped, so the helpers below can always read at least
				// Value[0].
				if (item.Value == null || item.Value.Length == 0)
					continue;
				switch (item.Id)
				{
					case TagMake:
						cameraManufacturer = AsciiValue(item);
						break;
					case TagModel:
						cameraModel = AsciiValue(item);
						break;
					case TagOrientation:
						orientation = OrientationText(ShortValue(item));
						break;
					case TagXResolution:
						xResolution = RationalValue(item);
						break;
					case TagResolutionUnit:
						resolutionUnit = ShortValue(item);
						break;
					case TagDateTime:
						date = AsciiValue(item);
						break;
					case TagDateTimeOriginal:
						dateOriginal = AsciiValue(item);
						break;
					case TagDateTimeDigitized:
						dateDigitized = AsciiValue(item);
						break;
					case TagExposureTime:
						exposureTime = ExposureText(item);
						break;
					case TagFNumber:
					{
						// The rational 28/10 gives 2.8 and so "f/2.8", and 4/1 gives "f/4" because
						// "0.#" drops a zero fraction. A value of 0 leaves the field empty.
						double f = RationalValue(item);
						if (f > 0)
							fNumber = "f/" + f.ToString("0.#");
						break;
					}
					case TagISOSpeed:
						isoSpeed = ShortValue(item).ToString();
						break;
					case TagFocalLength:
					{
						double mm = RationalValue(item);
						if (mm > 0)
							cameraFocalLength = mm.ToString("0.#") + " mm";
						break;
					}
					case TagFlash:
						// Only the lowest bit decides the answer: a value of 25 gives "Yes" and a
						// value of 16 gives "No".
						flashFired = (ShortValue(item) & 1) != 0 ? "Yes" : "No";
						break;
					case TagColorSpace:
					{
						int cs = ShortValue(item);
						if (cs == 1)
							colorSpace = "sRGB";
						else if (cs == 0xFFFF)
							colorSpace = "Uncalibrated";
						else
							colorSpace = cs.ToString();
						break;
					}
				}
			}

			// For example, 118 pixels per centimetre becomes 118 × 2.54 = 299.72, which rounds to
			// "300". Math.Round on a double rounds a midpoint to the even number, so 72.5 gives
			// "72".
			if (xResolution > 0)
			{
				// Resolution unit 3 is centimetres.
				if (resolutionUnit == 3)
					xResolution *= 2.54;
				dpi = Math.Round(xResolution).ToString();
			}

			// The original date is preferred over the digitized date, which is preferred over the
			// file date. The first value that matches the pattern exactly wins, and any other
			// value is skipped so the next one is tried.
			foreach (string s in new string[] { dateOriginal, dateDigitized, date })
			{
				DateTime dt;
				if (s != null && DateTime.TryParseExact(s.Trim(), "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
				{
					dateTaken = dt;
					dateExists = true;
					break;
				}
			}
		}

		private static string AsciiValue(PropertyItem item)
		{
			// EXIF ASCII values end with NUL bytes; these and trailing spaces are trimmed first,
			// then any remaining outer whitespace.
			return Encoding.ASCII.GetString(item.Value).TrimEnd('\0', ' ').Trim();
		}

		/// <summary>
		/// BitConverter reads in the machine's byte order, so on a little-endian machine the bytes
		/// 06 00 give 6. A one-byte value returns that byte alone.
		/// </summary>
		private static int ShortValue(PropertyItem item)
		{
			// Type 4 is LONG; otherwise SHORT (type 3).
			if (item.Type == 4 && item.Value.Length >= 4)
				return BitConverter.ToInt32(item.Value, 0);
			if (item.Value.Length >= 2)
				return BitConverter.ToUInt16(item.Value, 0);
			return item.Value[0];
		}

		/// <summary>
		/// Only the first rational is read: the numerator from bytes 0 to 3 and the denominator
		/// from bytes 4 to 7. A value that is too short, or has a zero denominator, gives 0, which
		/// the callers treat as absent because they test for greater than 0.
		/// </summary>
		private static double RationalValue(PropertyItem item)
		{
			if (item.Value.Length < 8)
				return 0;
			uint num = BitConverter.ToUInt32(item.Value, 0);
			uint den = BitConverter.ToUInt32(item.Value, 4);
			if (den == 0)
				return 0;
			return (double)num / (double)den;
		}

		/// <summary>
		/// Numerator 1 and denominator 250 give "1/250 sec", 10/600 rounds to "1/60 sec", 2/1 gives
		/// "2 sec" and 5/2 gives "2.5 sec".
		/// </summary>
		private static string ExposureText(PropertyItem item)
		{
			if (item.Value.Length < 8)
				return "";
			uint num = BitConverter.ToUInt32(item.Value, 0);
			uint den = BitConverter.ToUInt32(item.Value, 4);
			if (num == 0 || den == 0)
				return "";
			if (num >= den)
				return ((double)num / (double)den).ToString("0.#") + " sec";
			return "1/" + Math.Round((double)den / (double)num) + " sec";
		}

		/// <summary>
		/// Values 1 to 8 get a text; any other value gives "", the same as a missing tag.
		/// </summary>
		private static string OrientationText(int value)
		{
			switch (value)
			{
				case 1: return "Normal";
				case 2: return "Mirrored horizontally";
				case 3: return "Rotated 180";
				case 4: return "Mirrored vertically";
				case 5: return "Mirrored horizontally, rotated 270 clockwise";
				case 6: return "Rotated 90 clockwise";
				case 7: return "Mirrored horizontally, rotated 90 clockwise";
				case 8: return "Rotated 270 clockwise";
				default: return "";
			}
		}
		#endregion
	}
}
