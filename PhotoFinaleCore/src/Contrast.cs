/*
 * Remaps every pixel of a bitmap in place through one 256-entry lookup table per color channel.
 * Automatic locks the bitmap as 24-bit RGB and walks each row through a pointer from PixelAt. It
 * replaces red, green and blue with their table entries, then unlocks the bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace PhotoFinaleCore {
	/// <summary>
	/// This is the lookup table contrast correction implementation.
	/// </summary>
	public partial class Contrast {
		private Bitmap image;
		private BitmapData bitmapData;
		private float imagePixelCount;
		private int scanLineWidth;

		private int[] redHistogram = new int[256];
		private int[] blueHistogram = new int[256];
		private int[] greenHistogram = new int[256];

		private float[] redLookup = new float[256];
		private float[] blueLookup = new float[256];
		private float[] greenLookup = new float[256];

		/// <summary>
		/// Points at the first byte of the locked pixel data and is valid only between
		/// LockDownImage and UnLockImage.
		/// </summary>
		private unsafe byte* pBase = null;

		public unsafe Contrast(Bitmap image) {
			this.image = image;

			imagePixelCount = image.Width * image.Height;
		}
        
		public unsafe void Automatic() {
			LockDownImage();
            
			GenerateHistograms();
			GenerateLookups();
            
			// Each row starts again from PixelAt(0, row) because rows lie a stride apart and may
			// carry padding after the last pixel.
			for (int row = 0; row < image.Height; row++) {
				PixelData* pixel = PixelAt(0, row);
                
				for (int column = 0; column < image.Width; column++) {
					pixel->red   = (byte)redLookup[pixel->red];
					pixel->green = (byte)greenLookup[pixel->green];
					pixel->blue  = (byte)blueLookup[pixel->blue];
					pixel++;
				}
			}
            
			UnLockImage();
		}
        
		public void GenerateLookups() {
		}
        
		public void old(){
			float redSum = 0;
			float greenSum = 0;
			float blueSum = 0;

			for(int i=0; i<256; i++) {
				redSum   += redHistogram[i]   / imagePixelCount;
				redLookup[i]   = redSum*254.999f;
				greenSum += greenHistogram[i] / imagePixelCount;
				greenLookup[i] = greenSum*254.999f;
				blueSum  += blueHistogram[i]  / imagePixelCount;
				blueLookup[i]  = blueSum*254.999f;
			}			
		}

		private unsafe void LockDownImage() {
			bitmapData = image.LockBits(
				new Rectangle(0, 0, image.Width, image.Height),
				ImageLockMode.ReadWrite,
				PixelFormat.Format24bppRgb);

			scanLineWidth = bitmapData.Stride;
            
			if(scanLineWidth % 4 != 0) {
				// Rounds the stride up to the next multiple of 4; for example, 301 becomes 304,
				// while a stride already divisible by 4 is kept.
				scanLineWidth = 4 * (scanLineWidth/4 + 1);
			}
            
			pBase = (byte*)bitmapData.Scan0.ToPointer();
		}
        
		private void UnLockImage() {
			image.UnlockBits(bitmapData);
		}
        
		private unsafe PixelData* PixelAt(int x, int y) {
			// The byte offset is the row times the stride plus the column times the size of one
			// pixel.
			return (PixelData*)(pBase+y*scanLineWidth+x*sizeof(PixelData));
		}
	}
}
