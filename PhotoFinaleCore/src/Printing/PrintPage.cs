namespace PhotoFinaleCore
{
	/// <summary>
	/// One page of a print job: its layout and the photo in each frame (null for an empty frame).
	/// </summary>
	public class PrintPage
	{
		public PageLayout pageLayout;
		public PrintPhotoInfo[] photos;

		public PrintPage(PageLayout pageLayout)
		{
			this.pageLayout = pageLayout;
			this.photos = new PrintPhotoInfo[pageLayout.ItemCount];
		}
	}
}
