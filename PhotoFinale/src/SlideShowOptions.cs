/*
 * Shows a dialog for slide show settings: seconds per photo, looping, whether controls are
 * displayed, and background music. Both constructors fill a SlideShowOptionsData, either from the
 * stored configuration or from the options passed in, and then call InitializeOptions to copy it
 * into the controls and list the music folder's files. Start_Click writes the controls back into
 * that object and the configuration, then saves. Cancel_Click sets the object to null, and the
 * caller reads the result from OptionsData once the dialog closes.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;

	/// <summary>
	/// Summary description for SlideShowOptions.
	/// </summary>
	public class SlideShowOptions : System.Windows.Forms.Form
	{
		/// <summary> Required designer variable.</summary>
		private Button Cancel;
		private Button Start;
		private Label label1;
	    private System.Windows.Forms.Button musicBrowse;
		private System.Windows.Forms.Label label3;
	    private System.Windows.Forms.NumericUpDown delaySeconds;
		private CheckBox showControls;
		private BrinoVik.DataComboBox musicList;
		private System.Windows.Forms.CheckBox loop;
		private SlideShowOptionsData newOptions;

		public SlideShowOptions()
		{
			InitializeComponent();
			newOptions = new SlideShowOptionsData();
			// This form will be in 'new' mode.  The new values should be initialized.
			newOptions.delaySeconds = (float) PhotoFinaleCore.Config.GetValue("SlideShow Delay");
			newOptions.showControls = (bool) PhotoFinaleCore.Config.GetValue("Show SlideShow Controls");
			newOptions.loop = (bool) PhotoFinaleCore.Config.GetValue("SlideShow Loop");
			newOptions.music = (string) PhotoFinaleCore.Config.GetValue("SlideShow Music");
			InitializeOptions();
		}

		public SlideShowOptions(SlideShowOptionsData options)
		{
			InitializeComponent();
			// This form will be in 'existing' mode.  The current values are used.
			newOptions = new SlideShowOptionsData(options);
			Start.Text = "&Apply";		// Used to be 'OK' but 'Apply' now works better in that higher level
										// components will not try to close the window if the user presses Apply.
			Cancel.Text = "&No Change"; // Not really cancelling, since that implies nothing has been done yet
			InitializeOptions();
		}

		/// <summary>
		/// Fills the music list from the music folder and copies the stored options into the
		/// controls. If the folder is missing, the stored music is cleared.
		/// </summary>
		private void InitializeOptions()
		{
			// A delay outside the spinner's 1 to 60 range makes this assignment throw. These three
			// controls are set before the folder check, so they are filled even when the early
			// return skips the music list.
			delaySeconds.Value = (decimal)newOptions.delaySeconds;
			showControls.Checked = newOptions.showControls;
			loop.Checked = newOptions.loop;
			string dirname = PhotoFinaleCore.PhotoSystem.MusicDirectory;
			if( !Directory.Exists(dirname) )
			{
				// With no folder the list stays empty, so Start_Click finds no selection and music
				// keeps this empty string.
				newOptions.music = "";
				return;
			}

			DirectoryInfo di = new DirectoryInfo(dirname);
			FileInfo[] fis;

			fis = di.GetFiles("*.mp3");
			foreach( FileInfo fi in fis )
			{
				// Each entry shows the name without extension and carries the full path as its
				// data, which Start_Click stores as the music setting.
				musicList.AddUserDataItem(Path.GetFileNameWithoutExtension(fi.Name), fi.FullName );
			}
			fis = di.GetFiles("*.mid");
			foreach( FileInfo fi in fis )
			{
				musicList.AddUserDataItem(Path.GetFileNameWithoutExtension(fi.Name), fi.FullName );
			}
			fis = di.GetFiles("*.wma");
			foreach( FileInfo fi in fis )
			{
				musicList.AddUserDataItem(Path.GetFileNameWithoutExtension(fi.Name), fi.FullName );
			}
			fis = di.GetFiles("*.wav");
			foreach( FileInfo fi in fis )
			{
				musicList.AddUserDataItem(Path.GetFileNameWithoutExtension(fi.Name), fi.FullName );
			}
			// Each item is inserted at the top, so "No Music", added last, is the first item.
			musicList.AddUserDataItem("No Music", "");

			// Matching is by display name alone, so a stored path from another folder still
			// selects a same-named song. With no match, the first item, "No Music", is selected.
			int selected = musicList.FindStringExact(Path.GetFileNameWithoutExtension(newOptions.music));
			if (selected == -1) selected = 0;

			if( musicList.Items.Count > 0 )
				musicList.SelectedIndex = selected;
		}

		/// <summary>
		/// After Start or Apply this holds the edited options. After the Cancel button or Escape it
		/// is null, and if the window is closed another way it holds the starting values.
		/// </summary>
		public SlideShowOptionsData OptionsData
		{
			get
			{
				return newOptions;
			}
		}


		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>Required method for Designer support - do not modify.</summary>
		private void InitializeComponent()
		{
			this.Cancel = new System.Windows.Forms.Button();
			this.Start = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.musicBrowse = new System.Windows.Forms.Button();
			this.delaySeconds = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.showControls = new System.Windows.Forms.CheckBox();
			this.musicList = new BrinoVik.DataComboBox();
			this.loop = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.delaySeconds)).BeginInit();
			this.SuspendLayout();
			// 
			// Cancel
			// 
			this.Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(211, 138);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(87, 23);
			this.Cancel.TabIndex = 1;
			this.Cancel.Text = "&Cancel";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// Start
			// 
			this.Start.BackColor = System.Drawing.SystemColors.Control;
			this.Start.Location = new System.Drawing.Point(212, 106);
			this.Start.Name = "Start";
			this.Start.Size = new System.Drawing.Size(86, 23);
			this.Start.TabIndex = 0;
			this.Start.Text = "&Start";
			this.Start.Click += new System.EventHandler(this.Start_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 61);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 15);
			this.label1.TabIndex = 3;
			this.label1.Text = "&Music:";
			// 
			// musicBrowse
			// 
			this.musicBrowse.BackColor = System.Drawing.SystemColors.Control;
			this.musicBrowse.Location = new System.Drawing.Point(11, 109);
			this.musicBrowse.Name = "musicBrowse";
			this.musicBrowse.Size = new System.Drawing.Size(72, 23);
			this.musicBrowse.TabIndex = 5;
			this.musicBrowse.Text = "&Browse...";
			this.musicBrowse.Click += new System.EventHandler(this.musicBrowse_Click);
			// 
			// delaySeconds
			// 
			this.delaySeconds.Location = new System.Drawing.Point(10, 28);
			this.delaySeconds.Maximum = new System.Decimal(new int[] {
                                                                         60,
                                                                         0,
                                                                         0,
                                                                         0});
			this.delaySeconds.Minimum = new System.Decimal(new int[] {
                                                                         1,
                                                                         0,
                                                                         0,
                                                                         0});
			this.delaySeconds.Name = "delaySeconds";
			this.delaySeconds.Size = new System.Drawing.Size(37, 22);
			this.delaySeconds.TabIndex = 6;
			this.delaySeconds.Value = new System.Decimal(new int[] {
                                                                       4,
                                                                       0,
                                                                       0,
                                                                       0});
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 11);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(201, 19);
			this.label3.TabIndex = 7;
			this.label3.Text = "Seconds to display each photo:";
			// 
			// showControls
			// 
			this.showControls.Checked = true;
			this.showControls.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showControls.Location = new System.Drawing.Point(12, 172);
			this.showControls.Name = "showControls";
			this.showControls.Size = new System.Drawing.Size(183, 20);
			this.showControls.TabIndex = 8;
			this.showControls.Text = "&Display controls";
			// 
			// musicList
			// 
			this.musicList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.musicList.ItemHeight = 16;
			this.musicList.Location = new System.Drawing.Point(10, 79);
			this.musicList.Name = "musicList";
			this.musicList.Size = new System.Drawing.Size(150, 24);
			this.musicList.TabIndex = 9;
			// 
			// loop
			// 
			this.loop.Checked = true;
			this.loop.CheckState = System.Windows.Forms.CheckState.Checked;
			this.loop.Location = new System.Drawing.Point(12, 147);
			this.loop.Name = "loop";
			this.loop.Size = new System.Drawing.Size(183, 22);
			this.loop.TabIndex = 8;
			this.loop.Text = "&Loop";
			// 
			// SlideShowOptions
			// 
			this.AcceptButton = this.Start;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(309, 197);
			this.Controls.Add(this.musicList);
			this.Controls.Add(this.showControls);
			this.Controls.Add(this.delaySeconds);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.musicBrowse);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Start);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.loop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SlideShowOptions";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Slide Show Options";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
			((System.ComponentModel.ISupportInitialize)(this.delaySeconds)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
        private void HelpRequested_Click(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Starts a Help window on the SlideShow topic
            PhotoFinaleCore.THelp.ShowTopic("SlideShow");
        }

	private void Cancel_Click(object sender, System.EventArgs e)
	{			
		DialogResult = DialogResult.Cancel;
		newOptions = null;
		Close();
	}

	private void Start_Click(object sender, System.EventArgs e)
	{
			// Save user's options
			if (musicList.SelectedItem != null )
			{
				// The item's data is its full path, or the empty string for No Music, so choosing
				// No Music stores an empty setting.
				int selected = musicList.SelectedIndex;
				string fullpath = (string) musicList.GetUserData(selected);
				newOptions.music = fullpath;
				PhotoFinaleCore.Config.SetValue("SlideShow Music", fullpath);
			}

			// The spinner's decimal becomes a float, the type the parameterless constructor
			// unboxes when it reads this setting back.
			newOptions.delaySeconds = (float) delaySeconds.Value;
			PhotoFinaleCore.Config.SetValue("SlideShow Delay", newOptions.delaySeconds);
			newOptions.showControls  = showControls.Checked;
			PhotoFinaleCore.Config.SetValue("Show SlideShow Controls", newOptions.showControls);
			newOptions.loop  = loop.Checked;
			PhotoFinaleCore.Config.SetValue("SlideShow Loop", newOptions.loop);

			PhotoFinaleCore.Config.SaveSettings();

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Adds a file picked from anywhere to the list, with its original path as the data, and
		/// selects that entry. It then copies the file into the music folder.
		/// </summary>
		private void musicBrowse_Click(object sender, System.EventArgs e)
	{
		OpenFileDialog selector = new OpenFileDialog();
		selector.Title  = "Select slide show music";
		selector.ValidateNames = true;
		selector.AddExtension = true;
		selector.CheckFileExists = true;
		selector.CheckPathExists = true;
		string filter = "";
		// Each entry is a description and a pattern separated by a bar, and entries are also
		// joined by bars, so the dialog offers five choices.
		filter += "MP3 (*.mp3)|*.mp3;|";
		filter += "Windows Media (*.wma)|*.wma;|";
		filter += "Midi (*.mid)|*.mid;|";
		filter += "Wave (*.wav)|*.wav;|";
		filter += "All files (*.*)|*.*";

		selector.Filter = filter;
		
		if (DialogResult.OK == selector.ShowDialog() )
		{
			try
			{

				// Need to copy the file to our music directory in case
				// we move the machine that this instance is set up on.
				musicList.AddUserDataItem(Path.GetFileNameWithoutExtension(selector.FileName), selector.FileName );
				// A name already listed is not added again, so the listed item of that name is the
				// one that gets selected.
				int itemNum = musicList.FindStringExact(Path.GetFileNameWithoutExtension(selector.FileName));
				musicList.SelectedIndex = itemNum;
				string musicDir = PhotoFinaleCore.PhotoSystem.MusicDirectory;
				string newFileName = musicDir + Path.GetFileName(selector.FileName);
				// This File.Copy overload throws IOException when the target already exists. The
				// catch below ignores it, so the list entry and selection made above remain.
				File.Copy(selector.FileName, newFileName);
			}
			catch(IOException e1)
			{
				e1.ToString();
			}
		}
	}
	}
}
