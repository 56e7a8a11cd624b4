using System;

namespace PhotoFinaleCore
{
	/// <summary>
	/// Represents the size of web screen the browser is using to display the website.
	/// </summary>
	public enum ScreenSize
	{
		/// <summary>
		/// Browser is using 800x600 screen size or less.
		/// </summary>
		Small,
		/// <summary>
		/// Browser is using 1024x768 screen size.
		/// </summary>
		Medium,
		/// <summary>
		/// Browser is using 1280x1024 screen size.
		/// </summary>
		Large
	}

	/// <summary>
	/// Represents the amount of detail that is to be displayed for photos on the web site.
	/// </summary>
	public enum DisplayDetail
	{
		/// <summary>
		/// Only the photos are displayed (metadata is not displayed).
		/// </summary>
		PhotoOnly,
		/// <summary>
		/// Some of the photo metadata is displayed.
		/// </summary>
		SomeDetail,
		/// <summary>
		/// All of the photo metadata is displayed.
		/// </summary>
		MoreDetail,
		/// <summary>
		/// All of the photo metadata is displayed in a table format.
		/// </summary>
		TableView
	}

	/// <summary>
	/// Represents a page orientation.
	/// </summary>
	public enum PageOrientation
	{
		/// <summary>
		/// The page has a landscape orientation.
		/// </summary>
		Landscape,
		/// <summary>
		/// The page has a portrait orientation.
		/// </summary>
		Portrait,
		/// <summary>
		/// The page has an undefined orientation.
		/// </summary>
		None,
		/// <summary>
		/// The layout lets the user choose either orientation.
		/// </summary>
		Either
	}

	/// <summary>
	/// Represents the measurement unit of a page.
	/// </summary>
	public enum PageUnit
	{
		/// <summary>
		/// The unit being used is inches.
		/// </summary>
		Inch,
		/// <summary>
		/// The unit being used is centimeters.
		/// </summary>
		Centimeter
	}

	/// <summary>
	/// Represents the resize method to use when resizing photos.
	/// </summary>
	public enum ResizeMethod
	{
		/// <summary>
		/// Performs a bi-cubic re-sampling.
		/// </summary>
		BiCubic, 
		/// <summary>
		/// Performs a lanczosCont re-sampling.
		/// </summary>
		LanczosC, 
		/// <summary>
		/// Performs a xinli re-sampling.
		/// </summary>
		XinLi, 
		/// <summary>
		/// Performs a xinli re-sampling with noise reduction.
		/// </summary>
		XinLiJensen,
		/// <summary>
		/// The photo is resized to given dimensions.
		/// </summary>
		Dimension
	}

	/// <summary>
	/// Specifies if a credit card is required for an order.
	/// </summary>
	public enum CreditCardRule
	{
		/// <summary>
		/// A credit card is required for all orders, at all times.
		/// </summary>
		RequiredAlways,
		/// <summary>
		/// A credit card is required only when the order is not a pickup order.
		/// </summary>
		RequiredOnlyForShippedOrders,
		/// <summary>
		/// A credit card is not required for any order.
		/// </summary>
		RequiredNever,
		/// <summary>
		/// A credit card is require for all pickup orders.
		/// </summary>
		RequiredOnlyForPickupOrders
	}

	/// <summary>
	/// Indicates how the background image will be displayed.
	/// </summary>
	public enum WebBackgroundStyle
	{
		/// <summary>
		/// The background is displayed as a repeating texture.
		/// </summary>
		Texture,
		/// <summary>
		/// The background is displayed as a single flat color.
		/// </summary>
		Color
	}

	/// <summary>
	/// The actions that should be performed when the client starts PhotoFinale.
	/// </summary>
	public enum StartupAction
	{
		/// <summary>
		/// Perform no action.
		/// </summary>
		None, 
		/// <summary>
		/// Perform an auto find on all removeable volumes.
		/// </summary>
		AutoFind, 
		/// <summary>
		/// Perform a camera download.
		/// </summary>
		CameraDownload, 
		/// <summary>
		/// Open a single folder.
		/// </summary>
		OpenSingle, 
		/// <summary>
		/// Open a tutorial document.
		/// </summary>
		Tutorial, 
		/// <summary>
		/// Open the buy prints preview.
		/// </summary>
		BuyPrints
	}

	/// <summary>
	/// Specifies the behavior of the scrollbars in the Viewer when the user zooms from one viewer
	/// to another.
	/// </summary>
	public enum ScrollPosition : int
	{
		/// <summary>
		/// Positions the imagescroller at the place where the user last clicked.
		/// </summary>
		CenterAroundMousePosition,
		/// <summary>
		/// Positions the imagescroller at the point that was the at the center of the viewer's
		/// clientrectangle, as it would appear when the new viewer is first loaded
		/// (i.e. if scrollpos was Auto).
		/// </summary>
		CenterAroundLastRegion,
		/// <summary>
		/// Positions the imagescroller at the center of the client rectangle. For example, zooming
		/// from a 1:1.17 to a 1:1 view will leave the scrolling coordinates in the same spot
		/// relative to both the viewer and image body.
		/// </summary>
		CenterInViewer,
		/// <summary>
		/// Resets the scroll bars to the first <see cref="CenterAroundMousePosition"/>, then
		/// <see cref="CenterAroundLastRegion"/>, then resorting to <see cref="CenterInViewer"/>.
		/// </summary>
		Auto,
		/// <summary>
		/// Follows the cursor when zooming in and keeps the centre when zooming out.
		/// </summary>
		NoChange
	}

	/// <summary>
	/// Flags that specify the level of detail for the photo attribute text. These values can be specified in
	/// combination to represent more than one level of detail.
	/// </summary>
	public enum PhotoAttributes {
		/// <summary>
		/// The photo will be displayed with no other attribute text information.
		/// </summary>
		None = 0x0000,
		/// <summary>
		/// The photo image will be displayed.
		/// </summary>
		Image = 0x0001,
		/// <summary>
		/// The photo title will be displayed.
		/// </summary>
		MyTitle = 0x0002,
		/// <summary>
		/// The photo web title will be displayed.
		/// </summary>
		WebTitle = 0x0004,
		/// <summary>
		/// The date the photo was taken will be displayed.
		/// </summary>
		DateTaken = 0x0008,
		/// <summary>
		/// The filename of the photo will be displayed.
		/// </summary>
		Filename = 0x0010,
		/// <summary>
		/// The file size of the photo will be displayed.
		/// </summary>
		FileSize = 0x0020,
		/// <summary>
		/// The dimensions of the photo will be displayed.
		/// </summary>
		Dimensions = 0x0040,
		/// <summary>
		/// The megapixel value of the photo will be displayed.
		/// </summary>
		Megapixels = 0x0080,
		/// <summary>
		/// The photo keywords will be displayed.
		/// </summary>
		Keywords = 0x0100,
		/// <summary>
		/// The photo category will be displayed.
		/// </summary>
		Category = 0x0200,
	}

	/// <summary>
	/// Possible transformations that can be applied to the Photo content of a <see cref="ViewerPane"/>.
	/// </summary>
	public enum Transform
	{
		/// <summary>
		/// Rotate the ViewerControl's backbuffer by 90 degrees clockwise.
		/// </summary>
		RotateRight,
		/// <summary>
		/// Rotate the ViewerControl's backbuffer by 90 degrees counterclockwise.
		/// </summary>
		RotateLeft,
		/// <summary>
		/// Reverse the ViewerControl's backbuffer about its horizontal axis.
		/// </summary>
		Flip,
		/// <summary>
		/// Reverse the ViewerControl's backbuffer about its vertical axis.
		/// </summary>
		Mirror
	}

    /// <summary>
	/// Defines the output file type.
	/// </summary>
    public enum PImageFormat
    {
        /// <summary>
        /// These members have explicit numbers that are not sequential. Casting to int yields
        /// exactly these values, so each number must stay as it is, and any new member needs a
        /// number not already used. The order of declaration has no effect.
        /// </summary>
        Jpg = 4,
		Bmp = 2,
		/// <summary>
		/// BmpRLE is the member whose value is 0. A PImageFormat field that is never assigned reads
		/// as BmpRLE, not Jpg, even though Jpg is declared first.
		/// </summary>
		BmpRLE = 0,
		/// <summary>
		/// No two members share a value, so ToString and Enum.GetName always map each number to
		/// exactly one name.
		/// </summary>
		KodakDCS = 48,
		JpgProgressive = 5,
		Png = 11,
		PngInterlaced = 12,
		AdobePhotoShopPsd = 31,
		PaintShopProPsp = 40,
		Tiff = 18,
		TiffLzw = 24,
        /// <summary>
        /// Members are not sorted by number. Check the whole list for collisions before adding a
        /// value.
        /// </summary>
        Canon = 52,
        Fuji = 58,
        Minolta = 55,
        Jpeg2000 = 56,
        Olympus = 57,
        Nikon = 47
    }

	/// <summary>
	/// Specifies how the zoom function should behave when the user chooses to zoom a photo.
	/// </summary>
	public enum ViewerZoomMode
	{
		/// <summary>
		/// The specified zoom factor is used to decide the output size of the image.
		/// </summary>
		Manual,
		/// <summary>
		/// The viewer algorithmically selects an appropriate zoom factor to fit the image in the current viewer client rectangle.
		/// </summary>
		FitToViewer,
		/// <summary>
		/// Sets the mode without a new fit or redraw.
		/// </summary>
		NoFitAdjustment,
		Zoom = Manual,
		Fixed = Manual,
		Fit = FitToViewer
	}

    /// <summary>
    /// Defines the size/scale mode used with the current frame;
    /// </summary>
    public enum SizeMode {
		/// <summary>
		/// Proportionately resizes the image photo to fit inside the frame.
		/// </summary>
		FitInsideFrame,
		/// <summary>
		/// Discards part of the image photo to fit inside the frame.
		/// </summary>
		FillEntireFrame
	}

	/// <summary>
	/// Specifies which thumbnail should be selected when the selection is changed.
	/// </summary>
	public enum SelectedThumbPosition
	{
		/// <summary>
		/// The first thumbnail should be selected.
		/// </summary>
		First,
		/// <summary>
		/// The last thumbnail should be selected.
		/// </summary>
		Last,
		/// <summary>
		/// The next thumbnail should be selected.
		/// </summary>
		Next,
		/// <summary>
		/// The previous thumbnail should be selected.
		/// </summary>
		Previous,
		/// <summary>
		/// The previous thumbnail on the page should be selected.
		/// </summary>
		PageUp,
		/// <summary>
		/// The next thumbnail on the page should be selected.
		/// </summary>
		PageDown
	}

    /// <summary>
    /// For creating the default photo layout
    /// </summary>
    public enum SelectionMode
    {
        /// <summary>
        /// Default mode, the thumbnail can be moved
        /// </summary>
        Moving,
        /// <summary>
        /// Click in thumbnail zoom to move drag handles to resize
        /// </summary>
        HandleResizing,
        /// <summary>
        /// Used by the task bar photos
        /// </summary>
        Floating
    }

    /// <summary>
    /// Deletion CONSTANTS for <see cref="PhotoFinaleCore.FileSystem.Directory"/>
    /// </summary>
    public enum DeleteDirectoryOptions
    {
        /// <summary>
        /// The values are bits: Everything is Files | Directories (1 | 2 = 3). Test for a single
        /// option with (options &amp; Files) != 0 rather than ==, because Everything contains both
        /// bits.
        /// </summary>
        Files = 1,
        Directories = 2,
        /// <summary>
        /// The type has no [Flags] attribute, but 3 still prints as "Everything" because that value
        /// has its own name.
        /// </summary>
        Everything = 3,
        DontDeleteDirectory = Everything
    }

    /// <summary>
    /// A C# struct uses sequential layout by default, so these three byte fields occupy 3 bytes
    /// with blue at offset 0, green at 1 and red at 2. Reordering the fields changes which byte
    /// each name refers to when the struct is mapped onto memory.
    /// </summary>
    public struct PixelData
    {
        public byte blue;
        public byte green;
        public byte red;
    }


}
