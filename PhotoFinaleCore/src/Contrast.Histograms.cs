namespace PhotoFinaleCore {
	public partial class Contrast {
		/// <summary>
		/// Counts each channel's levels over the locked image, one PixelData per column as
		/// Automatic reads them.
		/// </summary>
		public unsafe void GenerateHistograms() {
			for (int i = 0; i < 256; i++) {
				redHistogram[i] = 0;
				greenHistogram[i] = 0;
				blueHistogram[i] = 0;
			}

			for (int row = 0; row < image.Height; row++) {
				PixelData* pixel = PixelAt(0, row);

				for (int column = 0; column < image.Width; column++) {
					redHistogram[pixel->red]++;
					greenHistogram[pixel->green]++;
					blueHistogram[pixel->blue]++;
					pixel++;
				}
			}
		}
	}
}
