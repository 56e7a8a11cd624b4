using System;
using LowLib;

namespace PhotoFinaleCore
{
	/// <summary>
	/// This class description is somewhat misleading because it is
	/// used for all commands that can be initated from the GUI.
	/// </summary>
	public abstract class BaseCommand
	{
        public delegate void CommandNotAvailableEventHandler(BaseCommand command, bool IsExpired);
        #region Member Variables
		protected string name;
		protected string displayName;
		protected string menuName;
		protected string multipleActionPhrase;
		protected bool expiredAvailable;
		protected bool viewerAvailable;
		protected bool bundleAvailable;
		protected bool retailAvailable;

		#endregion

		#region Accessors
		/// <summary>
		/// Name of the command, must be unique
		/// </summary>
		public virtual string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Type of command descirbed in a dialog box, for example, in
		/// "Insert text...".  The wording "text..." is the described type
		/// in this case.  This is probably more appropriately use the
		/// MenuName value by default
		/// </summary>
		public virtual string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		/// <summary>
		/// Specific name for this command. Default is "DisplayName"
		/// if not otherwise specified. for example in the case of
		/// the command "Insert text.." The \"menu name\" <B>MIGHT</B>
		/// be "Hello world". This name is used for the dialogbox that
		/// prompts the user to input text to be inserted on the photo.
		/// </summary>
		/// <newpara>
		/// If the "menu name" is equal to 'DisplayName' then only
		/// the "display name" field is used.
		/// </newpara>
		public virtual string MenuName
		{
			get
			{
				// A null menuName falls back to DisplayName. An empty string does not.
				if (menuName == null) return DisplayName;
				return menuName;
			}
			set { menuName = value; }
		}

		public virtual string MultipleActionPhrase
		{
			get { return multipleActionPhrase; }
		}
		#endregion

		#region Methods
        public static event CommandNotAvailableEventHandler CommandNotAvailable;
        /// <summary>
		/// Returns whether the command is available, prompting the user if not
		/// </summary>
		/// <returns></returns>
		public bool IsAvailable()
		{
            return IsAvailable(true);
        }

        public bool IsAvailable(bool promptUser)
        {
			bool available;
            // An expired trial overrides the package: only commands flagged expiredAvailable
            // remain usable.
            bool expired = License.TrialExpired(false);
            if (expired)
            {
                available = expiredAvailable;
            }
            else if (PhotoSystem.Package == "Viewer")
            {
                available = viewerAvailable;
            }
            else if (PhotoSystem.Package == "Bundle")
            {
                available = bundleAvailable;
            }
            else if (PhotoSystem.Package == "Retail")
            {
                available = retailAvailable;
            }
            else
            {
                // An unrecognised package makes every command unavailable.
                available = false;
            }
			if ( !available)
			{
				// then as necessary prompt the user to purchase
                if (promptUser && (CommandNotAvailable != null))
                {
                    CommandNotAvailable(this, expired);
				}
			}

			return available;
		}

		/// <summary>
		/// Each Set method enables the command for its tier and every tier above it. Viewer is
		/// below Bundle, which is below Retail, and "expired" enables the command for all of them.
		/// </summary>
		protected void SetExpiredAvailability()
		{
			expiredAvailable = true;
			viewerAvailable = true;
			bundleAvailable = true;
			retailAvailable = true;
		}
		protected void SetViewerAvailability()
		{
			expiredAvailable = false;
			viewerAvailable = true;
			bundleAvailable = true;
			retailAvailable = true;
		}
		protected void SetBundleAvailability()
		{
			expiredAvailable = false;
			viewerAvailable = false;
			bundleAvailable = true;
			retailAvailable = true;
		}
		protected void SetRetailAvailability()
		{
			expiredAvailable = false;
			viewerAvailable = false;
			bundleAvailable = false;
			retailAvailable = true;
		}

		#endregion
	}

	public abstract class Command : BaseCommand
	{
		#region member variables
		/// <summary>
		/// Commands require a save by default. Those that do not change pixels clear this flag.
		/// </summary>
		protected bool requiresSave = true;
		protected bool displaysProgress = false;
		#endregion

		#region Events

		public delegate void CommandBeginEventHandler(string commandName, bool displaysProgress);
		public delegate void CommandProgressEventHandler(float progress);
		public delegate void CommandEndEventHandler();

		/// <summary>
		/// The static events are kept private behind explicit accessors, so only the Fire methods
		/// can raise them.
		/// </summary>
		private static event CommandBeginEventHandler commandBegin;
		private static event CommandProgressEventHandler commandProgress;
		private static event CommandEndEventHandler commandEnd;

		public static event CommandBeginEventHandler CommandBegin
		{
			add
			{
				commandBegin += value;
			}
			remove
			{
				commandBegin -= value;
			}
		}

		public static event CommandProgressEventHandler CommandProgress
		{
			add
			{
				commandProgress += value;
			}
			remove
			{
				commandProgress -= value;
			}
		}

		public static event CommandEndEventHandler CommandEnd
		{
			add
			{
				commandEnd += value;
			}
			remove
			{
				commandEnd -= value;
			}
		}

		public static void FireCommandBegin(string commandName, bool displaysProgress)
		{
			if (commandBegin != null)
			{
				commandBegin(commandName, displaysProgress);
			}
		}

		public static void FireCommandProgress(float progress)
		{
			if (commandProgress != null)
			{
				commandProgress(progress);
			}
		}

		public static void FireCommandEnd()
		{
			if (commandEnd != null)
			{
				commandEnd();
			}
		}
		#endregion

		#region Accessors
		public abstract PhotoImage GetUndoImage(PhotoImage modifiedImage);	//provides the base for the undo command
		public abstract PhotoImage GetRedoImage(PhotoImage unmodifiedImage);

		/// <summary>
		/// Indicates whether the image needs to be saved.  For instance, selection
		/// is a command and needs undo ability (selection is preferred or desired in
		/// some cases), but the photo does not require saving
		/// </summary>
		public virtual bool RequiresSave 
		{
			get { return requiresSave; }
		}
		#endregion

		#region Methods

		public abstract void Dispose();
		#endregion
	}

	/// <summary>
	/// Parent for simple like change brightness or contrast i.e.
	/// no side effects desk top publish "formatting" (such as remove red eye,
	/// rotation, or crop, and no overlay (i.e. text or image stamp.
	/// <P>
	/// By default all commands are "SimpleOpCommands. Any reference to a command that
	/// goes beyond that means it is derived from "IPSCommand"</P>
	/// </summary>
	public abstract class SimpleOpCommand : Command
	{
		private ImageRegion region;
		public override PhotoImage GetUndoImage(PhotoImage modifiedImage)
		{
			// Undo returns a new copy of the snapshot, so the stored region stays intact for
			// repeated undo and redo.
			PhotoImage unmodifiedImage = new PhotoImage(region.Image);
			return unmodifiedImage;
		}
		public override PhotoImage GetRedoImage(PhotoImage unmodifiedImage)
		{
			// Redo reruns Action on the image passed in and raises the same begin and end events
			// as Do.
			FireCommandBegin(DisplayName, displaysProgress);
			PhotoImage modifiedImage = Action(unmodifiedImage);
			FireCommandEnd();
			return modifiedImage;
		}
		/// <summary>
		/// This is the Action performed by the command.
		/// </summary>
		/// <param name="photoImage">reference to the photo image</param>
		/// <returns>a reference to the modified image</returns>
		public abstract PhotoImage Action(PhotoImage photoImage);

		/// <summary>
		/// This executes the command.
		/// </summary>
		/// <param name="photoImage">An image to be affected.  The image has to have everything but
		/// the modification (i.e. a stamp, etc.</param>
		/// <returns>this returns a copy of the image after it is modified</returns>
		public virtual PhotoImage Do(PhotoImage photoImage)
		{
			FireCommandBegin(DisplayName, displaysProgress);

			// The snapshot is taken before Action changes the image, and it covers the full image
			// rectangle.
			AddUndoRegion(photoImage);
			CommandStack.Add(this);
			PhotoImage modifiedImage = Action(photoImage);

			FireCommandEnd();
			return modifiedImage;
		}


		protected void AddUndoRegion(PhotoImage unmodifiedImage)
			{
			PhotoImage undoImage = new PhotoImage(unmodifiedImage);
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, unmodifiedImage.Width, unmodifiedImage.Height);
			region = new ImageRegion(rect, undoImage);
			}

		public override void Dispose()
		{
			if (region != null && region.Image != null)
			{
				region.Image.Dispose();
				// Nulling the image lets a second Dispose skip the release.
				region.Image = null;
			}
		}
	}
}
