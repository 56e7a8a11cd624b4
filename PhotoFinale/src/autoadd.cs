/*
 * Searches the fixed drives in Drives for photo folders on a thread-pool worker, adds them to
 * PhotoArchive, builds their thumbnails, then saves the archive and flushes the image cache. The
 * worker and the form share one AutoFindState: the worker runs FindPhotos, AddPhotos and Exit in
 * that order and sets its flags, while Start on the UI thread polls those flags to show progress
 * and closes the form at the end. Drives must be set before the form is first activated. Continue
 * Later and the file cap both end the work early by setting StopProcessing, and what was found by
 * then is still saved.
 */
namespace PhotoFinale {
	using System;
	using System.Drawing;
	using System.IO;
	using System.Collections;
	using System.ComponentModel;
	using System.Threading;
	using BrinoVik;
	using PhotoFinaleCore;
	using System.Windows.Forms;

	public class AutoFind : System.Windows.Forms.Form {
		/// <summary>
		/// Caps how many photos one run catalogs, and is the largest divisor the progress bar uses.
		/// </summary>
		private const int MaxFileCount = 1000;
		/// <summary>
		/// Caps how many directories FindPhotosRecurse enters across all drives in one run.
		/// </summary>
		private const int MaxDirCount = 1000000;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label status;
		private System.Windows.Forms.ProgressBar progress;
		private System.Windows.Forms.Label building;
		private System.Windows.Forms.Label foldersAddedLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label foldersAdded;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button ContinueLater;
		/// <summary>
		/// Created in the constructor so the Drives setter can fill it before Start hands it to the
		/// worker.
		/// </summary>
		private AutoFindState autoFindState;
		private bool started = false;

		public AutoFind() {
			InitializeComponent();
			pictureBox1.Image = Utility.GetAssemblyBitmap(System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.About-2.jpg");
			autoFindState = new AutoFindState();
		}

		/// <summary>
		/// FindPhotos casts each element to a string drive path. A null list throws inside
		/// FindPhotos and is logged, so the run goes on with no folders and still saves.
		/// </summary>
		public ArrayList Drives {
			get {
				return autoFindState.Drives;
			}
			set {
				autoFindState.Drives = value;
			}
		}

		protected void Start() {
			// Start runs inside the Activated handler on the UI thread and polls the state the
			// worker sets. Application.DoEvents keeps the form painting and lets a Continue Later
			// click through. The three loops follow the worker's phase order: search, catalog,
			// save.
			ThreadPool.QueueUserWorkItem(new WaitCallback(BackgroundThread), autoFindState);
			int spinwheel = 0;
			while (autoFindState.FindingPhotos) {
				foldersAdded.Text = "Searching ";
				for (int i = 0; i < spinwheel; i++) {
					foldersAdded.Text += ">";
				}
				Application.DoEvents();
				spinwheel = spinwheel + 1;
				if (spinwheel > 8) {
					spinwheel = 0;
				}
				Thread.Sleep(250);
			}
			// Each phase restarts the spinner, which cycles through 0 to 8 arrows, so one cycle is
			// 9 frames of 250 ms each.
			spinwheel = 0;
			while (!autoFindState.AddPhotosDone) {
				// The bar is relative to the capped file count. 250 of 400 files shows 62%; with
				// 5000 files found the divisor is 1000, so 250 shows 25%.
				float f = ((float)autoFindState.FileProcessedCount / (float)Math.Max(1, Math.Min(autoFindState.FileCount, MaxFileCount)));
				progress.Value = (int)(100 * f);
				// The worker can count one file past MaxFileCount before it stops, so the label is
				// pinned at 100% once f reaches 1.
				if (f >= 1) {
					status.Text = "100%";
				}
				else {
					status.Text = f.ToString("#0.0%");
				}
				foldersAdded.Text = "Cataloging ";
				for (int i = 0; i < spinwheel; i++) {
					foldersAdded.Text += ">";
				}
				Application.DoEvents();
				spinwheel = spinwheel + 1;
				if (spinwheel > 8) {
					spinwheel = 0;
				}
				Thread.Sleep(250);
			}
			// Set once cataloging ends, including when it stopped early.
			status.Text = "100%";
			spinwheel = 0;
			while (autoFindState.SavingFiles) {
				foldersAdded.Text = "Saving ";
				for (int i = 0; i < spinwheel; i++) {
					foldersAdded.Text += ">";
				}
				Application.DoEvents();
				spinwheel = spinwheel + 1;
				if (spinwheel > 8) {
					spinwheel = 0;
				}
				Thread.Sleep(250);
			}
			Close();
		}

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AutoFind));
			this.ContinueLater = new System.Windows.Forms.Button();
			this.status = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.progress = new System.Windows.Forms.ProgressBar();
			this.foldersAddedLabel = new System.Windows.Forms.Label();
			this.building = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.foldersAdded = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ContinueLater
			// 
			this.ContinueLater.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
			this.ContinueLater.BackColor = System.Drawing.SystemColors.Control;
			this.ContinueLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ContinueLater.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ContinueLater.Location = new System.Drawing.Point(16, 270);
			this.ContinueLater.Name = "ContinueLater";
			this.ContinueLater.Size = new System.Drawing.Size(118, 26);
			this.ContinueLater.TabIndex = 2;
			this.ContinueLater.Text = "Continue Later";
			this.ContinueLater.Click += new System.EventHandler(this.ContinueLater_Click);
			// 
			// status
			// 
			this.status.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.status.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.status.Location = new System.Drawing.Point(436, 205);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(42, 14);
			this.status.TabIndex = 4;
			this.status.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(13, 131);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(217, 25);
			this.label5.TabIndex = 10;
			this.label5.Text = "Searching for photos...";
			// 
			// progress
			// 
			this.progress.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.progress.Location = new System.Drawing.Point(317, 163);
			this.progress.Name = "progress";
			this.progress.Size = new System.Drawing.Size(122, 23);
			this.progress.Step = 5;
			this.progress.TabIndex = 11;
			// 
			// foldersAddedLabel
			// 
			this.foldersAddedLabel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.foldersAddedLabel.Location = new System.Drawing.Point(312, 223);
			this.foldersAddedLabel.Name = "foldersAddedLabel";
			this.foldersAddedLabel.Size = new System.Drawing.Size(143, 16);
			this.foldersAddedLabel.TabIndex = 12;
			this.foldersAddedLabel.Text = "- Adding photo folders:";
			// 
			// building
			// 
			this.building.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.building.Location = new System.Drawing.Point(312, 204);
			this.building.Name = "building";
			this.building.Size = new System.Drawing.Size(131, 18);
			this.building.TabIndex = 13;
			this.building.Text = "- Cataloging photos:";
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom);
			this.label1.Location = new System.Drawing.Point(14, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(269, 46);
			this.label1.TabIndex = 14;
			this.label1.Text = "Waiting to complete will create photo folder views that make browsing your images" +
				" fast and easy.";
			// 
			// foldersAdded
			// 
			this.foldersAdded.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.foldersAdded.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.foldersAdded.Location = new System.Drawing.Point(317, 242);
			this.foldersAdded.Name = "foldersAdded";
			this.foldersAdded.Size = new System.Drawing.Size(158, 18);
			this.foldersAdded.TabIndex = 16;
			this.foldersAdded.Text = "Searching";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom);
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.pictureBox1.Location = new System.Drawing.Point(11, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(333, 110);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			// 
			// label2
			// 
			this.label2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom);
			this.label2.Location = new System.Drawing.Point(12, 170);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(261, 34);
			this.label2.TabIndex = 17;
			this.label2.Text = "This could take several minutes depending on the speed of your system.";
			// 
			// AutoFind
			// 
			this.AcceptButton = this.ContinueLater;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.ContinueLater;
			this.ClientSize = new System.Drawing.Size(492, 303);
			this.Controls.Add(this.status);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ContinueLater);
			this.Controls.Add(this.foldersAdded);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.building);
			this.Controls.Add(this.foldersAddedLabel);
			this.Controls.Add(this.progress);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutoFind";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Find and Add New Photo Folders";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
			this.Activated += new System.EventHandler(this.AutoFind_Activated);
			this.Shown += new System.EventHandler(this.AutoFind_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		private void HelpRequested_Click(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
			THelp.ShowTopic("AutoAdd");
		}

		/// <summary>
		/// SavingFiles is true only while the save and flush run, which is what keeps Start's third
		/// loop showing "Saving".
		/// </summary>
		private static void Exit(AutoFindState autoFindState) {
			Log.Trace("AutoFind - Preparing to Save Archive.");
			autoFindState.SavingFiles = true;
			PhotoArchive.Save();
			ImageCache.Flush();
			autoFindState.SavingFiles = false;
			Log.Trace("AutoFind - Finished.");
		}

		private void ContinueLater_Click(object sender, System.EventArgs e) {
			autoFindState.StopProcessing = true;
		}

		/// <summary>
		/// Worker entry point. The finally block forces all three phase flags to their end values
		/// so that Start's polling loops finish even if a phase throws.
		/// </summary>
		private static void BackgroundThread(object StateInfo) {
			AutoFindState autoFindState = null;
			try {
				autoFindState = (AutoFindState)StateInfo;
				FindPhotos(autoFindState);
				AddPhotos(autoFindState);
				Exit(autoFindState);
			}
			catch (Exception ex) {
				Log.Exception(ex);
			}
			finally {
				autoFindState.FindingPhotos = false;
				autoFindState.AddPhotosDone = true;
				autoFindState.SavingFiles = false;
			}
		}
		#region Background Search Functions
		/// <summary>
		/// Only drives that report DRIVE_FIXED are searched, and the rest are skipped. An exception
		/// stops the search for all remaining drives. The finally block clears FindingPhotos so
		/// Start moves on to the cataloging loop.
		/// </summary>
		public static void FindPhotos(AutoFindState autoFindState) {
			string currentDrive = "";
			uint driveType=0;
			try {
				for (int i = 0; i < autoFindState.Drives.Count; i++) {
					currentDrive = (string)autoFindState.Drives[i];
					driveType = Win32.GetDriveType(currentDrive);
					if ((driveType == Win32.DRIVE_FIXED)) {
						Log.Trace("AutoFind - " + currentDrive.ToString());
						FindPhotosRecurse(autoFindState, currentDrive);
					}
				}
			}
			catch (Exception ex) {
				Log.Exception(ex);
			}
			finally {
				autoFindState.FindingPhotos = false;
			}
		}

		/// <summary>
		/// Walks the tree depth-first. ScanCount counts the drive root too, and only
		/// subdirectories, never the start path itself, are tested for photos.
		/// </summary>
		public static void FindPhotosRecurse(AutoFindState autoFindState, string startPath) {
			autoFindState.ScanCount++;
			// One counter covers all drives, so at most MaxDirCount directories are scanned in
			// total.
			if (autoFindState.ScanCount > MaxDirCount) {
				return;
			}
			DirectoryInfo dirInfo = new DirectoryInfo(startPath);
			// A directory that cannot be read is skipped and the search goes on.
			DirectoryInfo[] subDirInfo;
			try {
				subDirInfo = dirInfo.GetDirectories();
			}
			catch (UnauthorizedAccessException) {
				return;
			}
			for (int i = 0; i < subDirInfo.Length; i++) {
				if (autoFindState.StopProcessing) {
					return;
				}
				Log.Trace("FolderSearch - " + subDirInfo[i].FullName);
				// A subdirectory is queued only when it passes IsValidMediaDir, DirContainsPhotos
				// returns true and the out count is above 300000. Its Count is then added to
				// FileCount, which sets the progress divisor.
				if (Search.IsValidMediaDir(subDirInfo[i])) {
					int dirphotosInt = 0;
					if (Search.DirContainsPhotos(subDirInfo[i], out dirphotosInt)) {
						if (dirphotosInt > 300000) {
							PhotoFolder newPhotoFolder = new PhotoFolder(subDirInfo[i].FullName, false);
							autoFindState.FolderList.Add(newPhotoFolder);
							autoFindState.FileCount += newPhotoFolder.Count;
						}
					}
				}
				// The search goes down into every valid media directory, whether or not that
				// directory was queued.
				if (Search.IsValidMediaDir(subDirInfo[i])) {
					FindPhotosRecurse(autoFindState, subDirInfo[i].FullName);
				}
			}
		}
		
		public static void AddPhotos(AutoFindState autoFindState) {
			try {
				// All found folders are added to the archive before any thumbnails are built. A
				// stop during either pass still leads to Exit, so the work done so far is saved.
				for (int i = 0; i < autoFindState.FolderList.Count; i++) {
					PhotoFolder newPhotoFolder = (PhotoFolder)autoFindState.FolderList[i];
					// A folder already in the archive is not added a second time, but it still
					// goes through the thumbnail pass below.
					if (!PhotoArchive.ContainsPhotoFolder(newPhotoFolder)) {
						Log.Trace("AddFolder - " + newPhotoFolder.Directory.ToString());
						PhotoArchive.AddPhotoFolder(newPhotoFolder);
					}
					if (autoFindState.StopProcessing) {
						return;
					}
				}

				for (int i = 0; i < autoFindState.FolderList.Count; i++) {
					PhotoFolder newPhotoFolder = (PhotoFolder)autoFindState.FolderList[i];
					// The upper bound is capped at the folder's Count, so this call covers the
					// whole folder.
					if (!CacheThumbnails(autoFindState, newPhotoFolder, 0, 9999999)) {
						// A folder that yields no valid photo is taken back out of the archive.
						PhotoArchive.RemovePhotoFolder(newPhotoFolder);
					}
					if (autoFindState.StopProcessing) {
						return;
					}
				}
			}
			catch (Exception ex) {
				Log.Exception(ex);
			}
			finally {
				autoFindState.AddPhotosDone = true;
			}
		}

		/// <summary>
		/// Returns true when at least one photo in the range was counted. For example, with a cap
		/// of 1000 and 998 files already processed, a 5-photo folder counts photos up to a
		/// FileProcessedCount of 1001. The flag is then set, the loop breaks and the method returns
		/// true.
		/// </summary>
		public static bool CacheThumbnails(AutoFindState autoFindState, PhotoFolder newPhotoFolder, int startIndex, int lastIndex) {
			int validCount = 0;
			// lastIndex is exclusive and is capped at the folder's count.
			for (int i = startIndex; i < Math.Min(lastIndex, newPhotoFolder.Count); i++) {
				PhotoInfo photoInfo = (PhotoInfo)newPhotoFolder[i];
				Log.Trace("CacheThumb - " + photoInfo.FileInfo.FullName);
				if (ImageCache.IsThumbnailDirty(photoInfo)) {
					// A photo whose width reads as 0 is dropped from the folder and not counted.
					if (photoInfo.Width == 0) {
						newPhotoFolder.Remove(photoInfo);
						continue;
					}
					ImageCache.CacheThumbnail(photoInfo, ImageCache.DefaultThumbnailSize);
				}
				// A photo whose thumbnail is not dirty counts as valid without being cached again.
				validCount++;
				autoFindState.FileProcessedCount++;
				// Reaching the file cap raises the same flag as Continue Later, which ends both
				// passes in AddPhotos.
				if (autoFindState.FileProcessedCount > MaxFileCount) {
					autoFindState.StopProcessing = true;
				}
				if (autoFindState.StopProcessing) {
					break;
				}
			}
			if (validCount > 0) {
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Wired to both Activated and Shown, so whichever fires first starts the work.
		/// </summary>
		private void AutoFind_Activated(object sender, System.EventArgs e) {
			// Activated fires every time the form regains focus, so Start must run only once.
			if (!started) {
				started = true;
				this.Start();
			}
		}


	}

	/// <summary>
	/// The worker thread writes these fields and the UI thread polls them. FindingPhotos starts
	/// true so the first loop in Start waits for the search.
	/// </summary>
	public class AutoFindState {
		/// <summary>
		/// Read by FindPhotos to pick the drives to search, so it must be filled before the worker
		/// is queued.
		/// </summary>
		public ArrayList Drives = null;
		/// <summary>
		/// Sum of the Count of every queued folder.
		/// </summary>
		public int FileCount = 0;
		public int FileProcessedCount = 0;
		public int ScanCount = 0;
		public bool StopProcessing = false;
		public bool AddPhotosDone = false;
		public bool FindingPhotos = true;
		public bool SavingFiles = false;
		/// <summary>
		/// Holds PhotoFolder objects in the order the search found them. AddPhotos reads this list
		/// in both of its passes.
		/// </summary>
		public ArrayList FolderList = new ArrayList();
	}
}
