/*
 * Declares commands that carry only a name, a display name, sometimes a menu name, and an
 * availability tier chosen by one of the Set...Availability calls. None of them overrides any
 * behaviour, so each one is a named entry whose IsAvailable result can be checked. CommandStack,
 * for example, checks MultiUndoRedoCommand to decide how many undo levels to keep.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using LowLib;

namespace PhotoFinaleCore
{
	/// <summary>
	/// No MenuName is set, only the names and the viewer tier.
	/// </summary>
	public class FileJPGCommand : BaseCommand
	{
		public FileJPGCommand()
		{
			Name = "FileJPG";
			DisplayName = "Open and Save JPEG Files";
			SetViewerAvailability();
		}
	}

	public class OptimizeJPGCommand : BaseCommand
	{
		public OptimizeJPGCommand()
		{
			Name = "OptimizeJPG";
			DisplayName = "Optimize the Size and Quality of JPEG Photos";
			SetBundleAvailability();
		}
	}

	public class FileBMP_TIFF_PNGCommand : BaseCommand
	{
		public FileBMP_TIFF_PNGCommand()
		{
			Name = "FileBMP_TIFF_PNG";
			DisplayName = "Open and Save .Bmp, .Tif, .Png, Photoshop and JPG 2000 File Formats";
			SetBundleAvailability();
		}
	}

	public class FileRawCommand : BaseCommand
	{
		public FileRawCommand()
		{
			Name = "FileRaw";
			DisplayName = "View and Print RAW File Formats";
			SetBundleAvailability();
		}
	}

	/// <summary>
	/// Uses the expired availability tier, unlike the file commands before it.
	/// </summary>
	public class TutorialCommand : BaseCommand
	{
		public TutorialCommand()
		{
			Name = "Tutorial";
			DisplayName = "Video Tutorials";
			MenuName = "&Tutorial...";
			SetExpiredAvailability();
		}
	}

	/// <summary>
	/// CommandStack.Add creates one of these on every push. When its IsAvailable(false) is false,
	/// only one undo level is kept.
	/// </summary>
	public class MultiUndoRedoCommand : BaseCommand
	{
		public MultiUndoRedoCommand()
		{
			Name = "MultiUndoRedo";
			DisplayName = "Multi-Level Undo/Redo";
			SetBundleAvailability();
		}
	}

	public class SlideShowCommand : BaseCommand
	{
		public SlideShowCommand()
		{
			Name = "SlideShow";
			DisplayName = "Photo Slide Show";
			MenuName = "S&lide Show...";
			SetBundleAvailability();
		}
	}

	/// <summary>
	/// This command and the next three all use the retail availability tier.
	/// </summary>
	public class SlideShowVCDCommand : BaseCommand
	{
		public SlideShowVCDCommand()
		{
			Name = "SlideShowVCD";
			DisplayName = "Create CD-ROM Slideshow for DVD Players";
			SetRetailAvailability();
		}
	}

	public class SlideShowDVDCommand : BaseCommand
	{
		public SlideShowDVDCommand()
		{
			Name = "SlideShowDVD";
			DisplayName = "Create DVD Slideshow";
			SetRetailAvailability();
		}
	}

	public class CDArchiveCommand : BaseCommand
	{
		public CDArchiveCommand()
		{
			Name = "CDArchive";
			DisplayName = "Create a CD-ROM Photo Archive";
			SetRetailAvailability();
		}
	}

	public class DVDArchiveCommand : BaseCommand
	{
		public DVDArchiveCommand()
		{
			Name = "DVDArchive";
			DisplayName = "Create a DVD Photo Archive";
			SetRetailAvailability();
		}
	}
}
