/*
 * Builds, on first use, a table from menu text to one instance of each command type, so other code
 * can look up a command by its exact menu string. The table is filled by the public initializer
 * and read through the lazy property. FromMenuText goes through that property, so the first lookup
 * also builds the table.
 */
using System.Collections;

namespace PhotoFinaleCore
{
	/// <summary>
	/// This maps menu text to a prototype command object, for checking features and labels.
	/// </summary>
	public class CommandSystem
	{
		/// <summary>
		/// Keys are the MenuName strings of the stored commands and values are those BaseCommand
		/// instances. The field stays null until InitializeMenuIndex runs.
		/// </summary>
		private static Hashtable menuIndex;
		public static Hashtable MenuIndex
		{
			get
			{
				// The flag is set before the build, so the table is built only on the first read
				// through this property. A direct call to InitializeMenuIndex before that read
				// leaves the flag false, so the table is built again here with new command
				// objects.
				if (!initialized)
				{
					initialized = true;
					InitializeMenuIndex();
				}
				return menuIndex;
			}
		}

		/// <summary>
		/// Text that is not in the index returns null.
		/// </summary>
		public static BaseCommand FromMenuText(string menuText)
		{
			// Keys match by exact string, including accelerator marks, so ResizeCommand's entry is
			// found only with "Re&size...". A null menuText makes the Hashtable indexer throw.
			BaseCommand baseCommand = (BaseCommand)MenuIndex[menuText];
			return baseCommand;
		}

		private static bool initialized = false;

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so each menu name may appear only once.
		/// </summary>
		public static void InitializeMenuIndex()
		{
			// A starting capacity of 100 leaves room for the 39 entries added below.
			menuIndex = new Hashtable(100);

			// One variable is reused, and each new instance stays in the table. MenuName is read
			// right after each constructor, so the constructor must set it, and a null name would
			// make Add throw.
			BaseCommand command = new AdjustColorCommand();
			menuIndex.Add(command.MenuName, command);
			command = new AutoContrastCommand();
			menuIndex.Add(command.MenuName, command);
			command = new AutoFindCommand();
			menuIndex.Add(command.MenuName, command);
			command = new BuyPrintsCommand();
			menuIndex.Add(command.MenuName, command);
			command = new CDArchiveCommand();
			menuIndex.Add(command.MenuName, command);
			command = new CreateWebPageCommand();
			menuIndex.Add(command.MenuName, command);
			command = new CropCommand();
			menuIndex.Add(command.MenuName, command);
			command = new DeviceTransferCommand();
			menuIndex.Add(command.MenuName, command);
			command = new DVDArchiveCommand();
			menuIndex.Add(command.MenuName, command);
			command = new EMailPhotoCommand();
			menuIndex.Add(command.MenuName, command);
			command = new FileBMP_TIFF_PNGCommand();
			menuIndex.Add(command.MenuName, command);
			command = new FileJPGCommand();
			menuIndex.Add(command.MenuName, command);
			command = new FileRawCommand();
			menuIndex.Add(command.MenuName, command);
			command = new FlipCommand();
			menuIndex.Add(command.MenuName, command);
			command = new GrayScaleCommand();
			menuIndex.Add(command.MenuName, command);
			command = new LosslessTransformCommand();
			menuIndex.Add(command.MenuName, command);
			command = new MirrorCommand();
			menuIndex.Add(command.MenuName, command);
			command = new MultiUndoRedoCommand();
			menuIndex.Add(command.MenuName, command);
			command = new OptimizeJPGCommand();
			menuIndex.Add(command.MenuName, command);
			command = new OverlayCommand();
			menuIndex.Add(command.MenuName, command);
			command = new PrintCommand();
			menuIndex.Add(command.MenuName, command);
			command = new RedEyeCommand();
			menuIndex.Add(command.MenuName, command);
			command = new RemoveNoiseCommand();
			menuIndex.Add(command.MenuName, command);
			command = new RenameCommand();
			menuIndex.Add(command.MenuName, command);
			command = new RenameMultipleCommand();
			menuIndex.Add(command.MenuName, command);
			command = new ResizeCommand();
			menuIndex.Add(command.MenuName, command);
			command = new ResizeMultipleCommand();
			menuIndex.Add(command.MenuName, command);
			command = new ResizeThumbnailsCommand();
			menuIndex.Add(command.MenuName, command);
			command = new RotateLeftCommand();
			menuIndex.Add(command.MenuName, command);
			command = new RotateRightCommand();
			menuIndex.Add(command.MenuName, command);
			command = new SepiaCommand();
			menuIndex.Add(command.MenuName, command);
			command = new SharpenCommand();
			menuIndex.Add(command.MenuName, command);
			command = new SlideShowCommand();
			menuIndex.Add(command.MenuName, command);
			command = new SlideShowDVDCommand();
			menuIndex.Add(command.MenuName, command);
			command = new SlideShowVCDCommand();
			menuIndex.Add(command.MenuName, command);
			command = new SoftFocusCommand();
			menuIndex.Add(command.MenuName, command);
			command = new TutorialCommand();
			menuIndex.Add(command.MenuName, command);
			command = new UndoCommand();
			menuIndex.Add(command.MenuName, command);
			command = new ZoomTrackCommand();
			menuIndex.Add(command.MenuName, command);
		}
	}
}
