/*
 * Gathers the photos to rename from a collection and an optional selection, then fills a
 * two-column preview. It re-evaluates the name pattern through one Formatter for every photo each
 * time the text changes. Rename evaluates the names again and refuses empty or clashing names
 * before touching any file. It then renames photo by photo, counting failures instead of stopping.
 */
namespace PhotoFinale
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// Renames several photos of a collection at once from one name pattern. The pattern may hold
	/// the Formatter's variables, such as &lt;AutoNumber,1&gt; or the date the photo was taken, and
	/// the list shows each new name before anything is renamed.
	/// </summary>
	public class RenameMultipleFiles : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label formatLabel;
		private System.Windows.Forms.TextBox format;
		private System.Windows.Forms.Label insertLabel;
		private BrinoVik.DataComboBox variables;
		private System.Windows.Forms.Button insert;
		private System.Windows.Forms.ListView preview;
		private System.Windows.Forms.ColumnHeader oldNameColumn;
		private System.Windows.Forms.ColumnHeader newNameColumn;
		private System.Windows.Forms.Button rename;
		private System.Windows.Forms.Button cancel;

		/// <summary>
		/// The collection whose RenamePhoto performs each rename; every entry in photos comes from
		/// it.
		/// </summary>
		private PhotoCollection collection;
		/// <summary>
		/// The photos to rename, in the collection's order.
		/// </summary>
		private ArrayList photos = new ArrayList();
		/// <summary>
		/// One Formatter serves both preview and rename, so its auto-number count is shared state
		/// between them.
		/// </summary>
		private Formatter formatter = new Formatter();

		/// <summary>
		/// selectedPhotos (keys are PhotoInfo) limits the rename to those photos; null renames the
		/// whole collection.
		/// </summary>
		public RenameMultipleFiles(PhotoCollection collection, Hashtable selectedPhotos, string collectionName)
		{
			InitializeComponent();
			this.collection = collection;
			formatter.FilenameCompatible = true;

			// Walks the collection, not the selection, so photos keep collection order and a
			// selected photo missing from the collection is ignored.
			for (int i = 0; i < collection.Count; i++)
			{
				PhotoInfo photoInfo = (PhotoInfo)collection[i];
				if (selectedPhotos == null || selectedPhotos.Contains(photoInfo))
				{
					photos.Add(photoInfo);
				}
			}
			// One photo gives "Rename 1 photo in "Trip"" and three give "Rename 3 photos in
			// "Trip"".
			titleLabel.Text = "Rename " + photos.Count.ToString() + " photo" + (photos.Count == 1 ? "" : "s") + " in \"" + collectionName + "\"";

			// Each item shows a label and carries, as user data, the text to insert into the
			// pattern. Date items wrap each date format in <DateTimePictureTaken,...>. The
			// numbering item is index 0 and is selected first.
			variables.AddUserDataItemLast("Number (001, 002, 003...)", "<AutoNumber,1>");
			for (int i = 0; i < formatter.Dates.Length; i++)
			{
				variables.AddUserDataItemLast("Date Taken - " + formatter.Dates[i][Formatter.Name], "<DateTimePictureTaken," + formatter.Dates[i][Formatter.String] + ">");
			}
			for (int i = 0; i < formatter.Values.Length; i++)
			{
				variables.AddUserDataItemLast(formatter.Values[i][Formatter.Name], formatter.Values[i][Formatter.String]);
			}
			variables.SelectedIndex = 0;

			// Setting the text fills the preview through TextChanged.
			format.Text = collectionName + " <AutoNumber,1>";
		}

		/// <summary>
		/// The new name of each photo, without extension, in the order of photos.
		/// </summary>
		private string[] NewNames()
		{
			string[] names = new string[photos.Count];
			// Resetting first makes every call count from the start, so preview and rename give
			// the same numbers.
			formatter.ResetAutoCount();
			for (int i = 0; i < photos.Count; i++)
			{
				// Invalid file name characters are removed after evaluation and surrounding spaces
				// trimmed. The result has no extension; each photo keeps its own.
				names[i] = Utility.RemoveInvalidFilenameCharacters(formatter.EvaluateFormatString(format.Text, (PhotoInfo)photos[i])).Trim();
			}
			return names;
		}

		private void UpdatePreview()
		{
			string[] names = NewNames();
			preview.BeginUpdate();
			preview.Items.Clear();
			for (int i = 0; i < photos.Count; i++)
			{
				PhotoInfo photoInfo = (PhotoInfo)photos[i];
				// The new name shown adds the current extension, so "Trip 001" becomes "Trip
				// 001.jpg".
				preview.Items.Add(new ListViewItem(new string[] { photoInfo.FileName, names[i] + photoInfo.FileInfo.Extension }));
			}
			preview.EndUpdate();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.titleLabel = new System.Windows.Forms.Label();
			this.formatLabel = new System.Windows.Forms.Label();
			this.format = new System.Windows.Forms.TextBox();
			this.insertLabel = new System.Windows.Forms.Label();
			this.variables = new BrinoVik.DataComboBox();
			this.insert = new System.Windows.Forms.Button();
			this.preview = new System.Windows.Forms.ListView();
			this.oldNameColumn = new System.Windows.Forms.ColumnHeader();
			this.newNameColumn = new System.Windows.Forms.ColumnHeader();
			this.rename = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			this.titleLabel.BackColor = System.Drawing.Color.Transparent;
			this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.titleLabel.Location = new System.Drawing.Point(12, 12);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(456, 20);
			this.titleLabel.TabIndex = 0;
			// 
			// formatLabel
			// 
			this.formatLabel.BackColor = System.Drawing.Color.Transparent;
			this.formatLabel.Location = new System.Drawing.Point(12, 42);
			this.formatLabel.Name = "formatLabel";
			this.formatLabel.Size = new System.Drawing.Size(84, 20);
			this.formatLabel.TabIndex = 1;
			this.formatLabel.Text = "&New name:";
			// 
			// format
			// 
			this.format.Location = new System.Drawing.Point(100, 40);
			this.format.Name = "format";
			this.format.Size = new System.Drawing.Size(368, 20);
			this.format.TabIndex = 2;
			this.format.Text = "";
			this.format.TextChanged += new System.EventHandler(this.format_TextChanged);
			// 
			// insertLabel
			// 
			this.insertLabel.BackColor = System.Drawing.Color.Transparent;
			this.insertLabel.Location = new System.Drawing.Point(12, 72);
			this.insertLabel.Name = "insertLabel";
			this.insertLabel.Size = new System.Drawing.Size(84, 20);
			this.insertLabel.TabIndex = 3;
			this.insertLabel.Text = "Add to name:";
			// 
			// variables
			// 
			this.variables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.variables.Location = new System.Drawing.Point(100, 70);
			this.variables.Name = "variables";
			this.variables.Size = new System.Drawing.Size(288, 21);
			this.variables.TabIndex = 4;
			// 
			// insert
			// 
			this.insert.BackColor = System.Drawing.SystemColors.Control;
			this.insert.Location = new System.Drawing.Point(393, 69);
			this.insert.Name = "insert";
			this.insert.Size = new System.Drawing.Size(75, 23);
			this.insert.TabIndex = 5;
			this.insert.Text = "&Insert";
			this.insert.Click += new System.EventHandler(this.insert_Click);
			// 
			// preview
			// 
			this.preview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.oldNameColumn,
																					  this.newNameColumn});
			this.preview.FullRowSelect = true;
			this.preview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.preview.Location = new System.Drawing.Point(12, 104);
			this.preview.Name = "preview";
			this.preview.Size = new System.Drawing.Size(456, 220);
			this.preview.TabIndex = 6;
			this.preview.View = System.Windows.Forms.View.Details;
			// 
			// oldNameColumn
			// 
			this.oldNameColumn.Text = "Current name";
			this.oldNameColumn.Width = 200;
			// 
			// newNameColumn
			// 
			this.newNameColumn.Text = "New name";
			this.newNameColumn.Width = 230;
			// 
			// rename
			// 
			this.rename.BackColor = System.Drawing.SystemColors.Control;
			this.rename.Location = new System.Drawing.Point(312, 336);
			this.rename.Name = "rename";
			this.rename.Size = new System.Drawing.Size(75, 24);
			this.rename.TabIndex = 7;
			this.rename.Text = "&Rename";
			this.rename.Click += new System.EventHandler(this.rename_Click);
			// 
			// cancel
			// 
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(393, 336);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 24);
			this.cancel.TabIndex = 8;
			this.cancel.Text = "Cancel";
			// 
			// RenameMultipleFiles
			// 
			this.AcceptButton = this.rename;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(480, 372);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.rename);
			this.Controls.Add(this.preview);
			this.Controls.Add(this.insert);
			this.Controls.Add(this.variables);
			this.Controls.Add(this.insertLabel);
			this.Controls.Add(this.format);
			this.Controls.Add(this.formatLabel);
			this.Controls.Add(this.titleLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RenameMultipleFiles";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rename Multiple Photos";
			this.ResumeLayout(false);
		}
		#endregion

		private void format_TextChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void insert_Click(object sender, System.EventArgs e)
		{
			// Returns when nothing is selected.
			if (variables.SelectedIndex < 0) return;
			string variable = (string)variables.GetUserData(variables.SelectedIndex);
			int start = format.SelectionStart;
			// Replaces the selected text, or inserts at the caret when nothing is selected. The
			// Text assignment also refreshes the preview. With "Trip " and the caret at 5,
			// inserting "<AutoNumber,1>" gives "Trip <AutoNumber,1>".
			format.Text = format.Text.Substring(0, start) + variable + format.Text.Substring(start + format.SelectionLength);
			// Assigning Text moves the caret, so it is put after the inserted text; in the
			// example, at 5 + 14 = 19.
			format.SelectionStart = start + variable.Length;
			format.Focus();
		}

		/// <summary>
		/// Every photo must end up with a name of its own, so a pattern without a number usually
		/// needs &lt;AutoNumber,1&gt;. A photo whose name is taken, or that cannot be renamed, keeps
		/// its name and is counted in the message at the end.
		/// </summary>
		private void rename_Click(object sender, System.EventArgs e)
		{
			string[] names = NewNames();
			Hashtable used = new Hashtable();
			for (int i = 0; i < names.Length; i++)
			{
				// The key is the lower-cased name plus extension, so "Trip 1.jpg" and "trip 1.JPG"
				// clash but "Trip 1.jpg" and "Trip 1.png" do not.
				string key = names[i].ToLower() + ((PhotoInfo)photos[i]).FileInfo.Extension.ToLower();
				// Any empty or repeated name stops the whole rename before any file changes.
				if (names[i].Length == 0 || used.Contains(key))
				{
					MessageBox.Show(this, "Each photo needs a name of its own.  Add a number to the name, for example <AutoNumber,1>.", this.Text);
					return;
				}
				used.Add(key, null);
			}

			int failed = 0;
			this.Cursor = Cursors.WaitCursor;
			for (int i = 0; i < photos.Count; i++)
			{
				PhotoInfo photoInfo = (PhotoInfo)photos[i];
				// A photo whose new name equals Name exactly is skipped. The comparison is
				// case-sensitive, so a change of case alone is still renamed.
				if (names[i] == photoInfo.Name) continue;
				try
				{
					collection.RenamePhoto(photoInfo, names[i], false);
				}
				catch (Exception ex)
				{
					// A failure is logged and counted, and the loop goes on with the next photo.
					Log.Exception(ex);
					failed++;
				}
			}
			this.Cursor = Cursors.Default;

			if (failed > 0)
			{
				MessageBox.Show(this, failed.ToString() + " of " + photos.Count.ToString() + " photos could not be renamed, because a photo with the new name already exists or the file is read-only.", this.Text);
			}
			// Returns OK even when some renames failed; the count was already shown.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
