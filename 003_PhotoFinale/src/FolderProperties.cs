namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// Shows a photo folder's name, location, number of photos and their total size.
	/// </summary>
	public class FolderProperties : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView properties;
		private System.Windows.Forms.ColumnHeader propertyColumn;
		private System.Windows.Forms.ColumnHeader valueColumn;
		private System.Windows.Forms.Button ok;

		public FolderProperties(PhotoFolder photoFolder)
		{
			InitializeComponent();
			this.Text = photoFolder.Name + " Properties";

			long totalSize = 0;
			for (int i = 0; i < photoFolder.Count; i++)
			{
				try
				{
					FileInfo file = ((PhotoInfo)photoFolder[i]).FileInfo;
					if (file.Exists)
					{
						totalSize += file.Length;
					}
				}
				catch (Exception ex)
				{
					Log.Exception(ex);
				}
			}

			AddProperty("Name", photoFolder.Name);
			AddProperty("Location", photoFolder.Path);
			AddProperty("Photos", photoFolder.Count.ToString());
			AddProperty("Size", DisplayPhotoProperties.FormatBytes(totalSize));
			if (Directory.Exists(photoFolder.Path))
			{
				AddProperty("Created", Directory.GetCreationTime(photoFolder.Path).ToString());
				AddProperty("Modified", Directory.GetLastWriteTime(photoFolder.Path).ToString());
			}
			else
			{
				AddProperty("Status", "The folder no longer exists on disk");
			}
		}

		private void AddProperty(string name, string value)
		{
			properties.Items.Add(new ListViewItem(new string[] { name, value }));
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.properties = new System.Windows.Forms.ListView();
			this.propertyColumn = new System.Windows.Forms.ColumnHeader();
			this.valueColumn = new System.Windows.Forms.ColumnHeader();
			this.ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// properties
			// 
			this.properties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.properties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.propertyColumn,
																						 this.valueColumn});
			this.properties.FullRowSelect = true;
			this.properties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.properties.Location = new System.Drawing.Point(12, 12);
			this.properties.Name = "properties";
			this.properties.Size = new System.Drawing.Size(392, 168);
			this.properties.TabIndex = 0;
			this.properties.View = System.Windows.Forms.View.Details;
			// 
			// propertyColumn
			// 
			this.propertyColumn.Text = "Property";
			this.propertyColumn.Width = 100;
			// 
			// valueColumn
			// 
			this.valueColumn.Text = "Value";
			this.valueColumn.Width = 280;
			// 
			// ok
			// 
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(329, 192);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			// 
			// FolderProperties
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(416, 228);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.properties);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FolderProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Folder Properties";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
