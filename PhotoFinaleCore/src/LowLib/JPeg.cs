using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LowLib
{
	/// <summary>
	/// Loading photo files and JPEG encoding. Files are read whole into memory, so no file stays
	/// locked and a transformed or renamed file can be written over at once.
	/// </summary>
	public class JPeg
	{
		/// <summary>Decodes a JPEG (or any other format System.Drawing reads) into a new image.</summary>
		public static PhotoImage Load(string path)
		{
			return Load(File.ReadAllBytes(path));
		}

		internal static PhotoImage Load(byte[] data)
		{
			using (MemoryStream ms = new MemoryStream(data))
			using (Bitmap bitmap = new Bitmap(ms))
			{
				return new PhotoImage(bitmap, false);
			}
		}

		/// <summary>
		/// The image as it looks after JPEG compression at the quality (1..99); the length of the
		/// compressed stream is in imageSizeCompressed. Null if the encoding fails.
		/// </summary>
		public static PhotoImage GetCompressedImage(PhotoImage image, int quality)
		{
			try
			{
				byte[] data = Encode(image.Bitmap, quality, null, false);
				PhotoImage result = Load(data);
				result.imageSizeCompressed = data.Length;
				return result;
			}
			catch (Exception)
			{
				return null;
			}
		}

		internal static bool IsJpeg(byte[] data)
		{
			return data.Length > 3 && data[0] == 0xFF && data[1] == 0xD8 && data[2] == 0xFF;
		}

		/// <summary>
		/// Encodes the bitmap as a JPEG at the quality. With a metadata source (the bytes of a
		/// JPEG file) its APPn and COM segments (EXIF, IPTC, XMP, ICC, comments) are carried into
		/// the new stream; rotated swaps the EXIF pixel dimensions.
		/// </summary>
		internal static byte[] Encode(Bitmap bitmap, int quality, byte[] metadataSource, bool rotated)
		{
			ImageCodecInfo codec = null;
			foreach (ImageCodecInfo info in ImageCodecInfo.GetImageEncoders())
				if (info.FormatID == ImageFormat.Jpeg.Guid)
					codec = info;
			MemoryStream ms = new MemoryStream();
			using (EncoderParameters parameters = new EncoderParameters(1))
			{
				parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
				bitmap.Save(ms, codec, parameters);
			}
			byte[] encoded = ms.ToArray();
			if (metadataSource == null || !IsJpeg(metadataSource))
				return encoded;

			// segments of the original file before its image data
			MemoryStream metadata = new MemoryStream();
			bool originalHasApp0 = false;
			int pos = 2;
			while (pos + 4 <= metadataSource.Length && metadataSource[pos] == 0xFF)
			{
				int marker = metadataSource[pos + 1];
				if (marker == 0xDA || marker == 0xD9) break;
				int length = (metadataSource[pos + 2] << 8) | metadataSource[pos + 3];
				if ((marker >= 0xE0 && marker <= 0xEF) || marker == 0xFE)
				{
					byte[] segment = new byte[length + 2];
					Array.Copy(metadataSource, pos, segment, 0, segment.Length);
					if (marker == 0xE0) originalHasApp0 = true;
					if (marker == 0xE1 && rotated) SwapExifDimensions(segment);
					metadata.Write(segment, 0, segment.Length);
				}
				pos += length + 2;
			}

			// the new stream: SOI, its own APP0 only where the original had none, the original's
			// segments, then everything from its first non-APP segment on
			MemoryStream result = new MemoryStream();
			result.Write(encoded, 0, 2);
			pos = 2;
			while (pos + 4 <= encoded.Length && encoded[pos] == 0xFF && ((encoded[pos + 1] >= 0xE0 && encoded[pos + 1] <= 0xEF) || encoded[pos + 1] == 0xFE))
			{
				int length = (encoded[pos + 2] << 8) | encoded[pos + 3];
				if (encoded[pos + 1] == 0xE0 && !originalHasApp0)
					result.Write(encoded, pos, length + 2);
				pos += length + 2;
			}
			metadata.WriteTo(result);
			result.Write(encoded, pos, encoded.Length - pos);
			return result.ToArray();
		}

		/// <summary>
		/// The quality (1..100) a JPEG was saved at, from the scale of its first quantisation
		/// table against the standard luminance table; 90 if the file has none.
		/// </summary>
		internal static int EstimateQuality(byte[] data)
		{
			int pos = 2;
			while (pos + 4 <= data.Length && data[pos] == 0xFF)
			{
				int marker = data[pos + 1];
				int length = (data[pos + 2] << 8) | data[pos + 3];
				if (marker == 0xDA) break;
				if (marker == 0xDB && pos + 4 + 65 <= data.Length)
				{
					bool sixteenBit = (data[pos + 4] >> 4) != 0;
					long sum = 0;
					for (int i = 0; i < 64; i++)
						sum += sixteenBit ? (data[pos + 5 + 2 * i] << 8) | data[pos + 6 + 2 * i] : data[pos + 5 + i];
					double scale = sum * 100.0 / StandardLuminanceSum;
					int quality = (int)Math.Round(scale <= 100 ? (200 - scale) / 2 : 5000 / scale);
					return Math.Max(1, Math.Min(100, quality));
				}
				pos += length + 2;
			}
			return 90;
		}

		// sum of the 64 entries of the JPEG standard's luminance quantisation table (Annex K)
		private const int StandardLuminanceSum = 3688;

		/// <summary>Swaps PixelXDimension and PixelYDimension in an APP1 EXIF segment.</summary>
		private static void SwapExifDimensions(byte[] segment)
		{
			const int tiff = 10;	// FF E1, length, "Exif\0\0"
			if (segment.Length < tiff + 8 || segment[4] != 'E' || segment[5] != 'x' || segment[6] != 'i' || segment[7] != 'f') return;
			bool little = segment[tiff] == 'I';
			int exifIfd = 0;
			int ifd = tiff + Read(segment, tiff + 4, 4, little);
			int entryX = -1, entryY = -1;
			for (int pass = 0; pass < 2 && ifd > tiff && ifd + 2 <= segment.Length; pass++)
			{
				int count = Read(segment, ifd, 2, little);
				for (int i = 0; i < count; i++)
				{
					int entry = ifd + 2 + i * 12;
					if (entry + 12 > segment.Length) return;
					int tag = Read(segment, entry, 2, little);
					if (pass == 0 && tag == 0x8769) exifIfd = tiff + Read(segment, entry + 8, 4, little);
					if (pass == 1 && tag == 0xA002) entryX = entry;
					if (pass == 1 && tag == 0xA003) entryY = entry;
				}
				ifd = exifIfd;
			}
			if (entryX < 0 || entryY < 0) return;
			int sizeX = Read(segment, entryX + 2, 2, little) == 3 ? 2 : 4;
			int sizeY = Read(segment, entryY + 2, 2, little) == 3 ? 2 : 4;
			int x = Read(segment, entryX + 8, sizeX, little);
			int y = Read(segment, entryY + 8, sizeY, little);
			Write(segment, entryX + 8, sizeX, little, y);
			Write(segment, entryY + 8, sizeY, little, x);
		}

		private static int Read(byte[] data, int pos, int size, bool little)
		{
			int value = 0;
			for (int i = 0; i < size; i++)
				value |= data[pos + i] << (8 * (little ? i : size - 1 - i));
			return value;
		}

		private static void Write(byte[] data, int pos, int size, bool little, int value)
		{
			for (int i = 0; i < size; i++)
				data[pos + i] = (byte)(value >> (8 * (little ? i : size - 1 - i)));
		}
	}
}
