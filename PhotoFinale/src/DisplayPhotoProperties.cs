/*
 * Fills a two-column property list for one photo and shows it with a single OK button. The
 * PhotoInfo constructor adds file details, dimensions and camera data through AddProperty, which
 * drops empty values, so the list holds only what the photo actually has. The PhotoImage
 * constructor lists only the dimensions and marks the file as not saved. The protected
 * constructor, list and AddProperty let a derived form fill the same layout with other rows.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// Shows a photo's file details and the camera data stored in it. An image held only in memory
	/// (pasted, or edited and not saved under a name) has just its dimensions.
	/// </summary>
	public class DisplayPhotoProperties : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.ListView properties;
		protected System.Windows.Forms.ColumnHeader propertyColumn;
		protected System.Windows.Forms.ColumnHeader valueColumn;
		private System.Windows.Forms.Button ok;

		/// <summary>
		/// The empty list, for a dialog that fills it with other properties.
		/// </summary>
		protected DisplayPhotoProperties()
		{
			InitializeComponent();
		}

		public DisplayPhotoProperties(PhotoInfo photoInfo)
		{
			InitializeComponent();
			FileInfo file = photoInfo.FileInfo;
			this.Text = file.Name + " Properties";

			AddProperty("File name", file.Name);
			AddProperty("Folder", file.DirectoryName);
			// Size and modification time need the file on disk, so a file that no longer exists
			// still shows its name and folder.
			if (file.Exists)
			{
				AddProperty("File size", FormatBytes(file.Length));
				AddProperty("Modified", file.LastWriteTime.ToString());
			}
			// A zero width or height leaves out both the Dimensions and the Megapixels rows
			// together.
			if (photoInfo.Width > 0 && photoInfo.Height > 0)
			{
				AddProperty("Dimensions", photoInfo.Width.ToString() + " x " + photoInfo.Height.ToString());
				AddProperty("Megapixels", Utility.MegaPixelsString(photoInfo.Width, photoInfo.Height));
			}
			AddProperty("Date taken", photoInfo.DateTakenString);
			AddProperty("Camera manufacturer", photoInfo.CameraManufacturer);
			AddProperty("Camera model", photoInfo.CameraModel);
			AddProperty("Exposure time", photoInfo.ExposureTime);
			AddProperty("F number", photoInfo.FNumber);
			AddProperty("ISO speed", photoInfo.ISOSpeed);
			AddProperty("Focal length", photoInfo.CameraFocalLength);
			AddProperty("Flash fired", photoInfo.FlashFired);
			AddProperty("Color space", photoInfo.ColorSpace);
			AddProperty("Orientation", photoInfo.Orientation);
			AddProperty("Dots per inch", photoInfo.DPI);
		}

		public DisplayPhotoProperties(LowLib.PhotoImage photoImage)
		{
			InitializeComponent();
			this.Text = "Photo Properties";
			AddProperty("Dimensions", photoImage.Width.ToString() + " x " + photoImage.Height.ToString());
			AddProperty("Megapixels", Utility.MegaPixelsString(photoImage.Width, photoImage.Height));
			AddProperty("File", "Not saved");
		}

		/// <summary>
		/// Values a photo does not have are "" and are left out.
		/// </summary>
		protected void AddProperty(string name, string value)
		{
			if (value == null || value == "") return;
			properties.Items.Add(new ListViewItem(new string[] { name, value }));
		}

		/// <summary>
		/// For example 2,411,724 bytes gives "2.3 MB (2,411,724 bytes)".
		/// </summary>
		internal static string FormatBytes(long bytes)
		{
			string size;
			// Sizes of 1,048,576 bytes or more are shown in MB and smaller ones in KB, both to one
			// decimal place; 512 bytes gives "0.5 KB (512 bytes)".
			if (bytes >= 1024 * 1024)
			{
				size = ((double)bytes / (1024 * 1024)).ToString("0.0") + " MB";
			}
			else
			{
				size = ((double)bytes / 1024).ToString("0.0") + " KB";
			}
			// The exact count uses the group separator of the current culture.
			return size + " (" + bytes.ToString("#,##0") + " bytes)";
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
			this.properties.Size = new System.Drawing.Size(392, 296);
			this.properties.TabIndex = 0;
			this.properties.View = System.Windows.Forms.View.Details;
			// 
			// propertyColumn
			// 
			this.propertyColumn.Text = "Property";
			this.propertyColumn.Width = 130;
			// 
			// valueColumn
			// 
			this.valueColumn.Text = "Value";
			this.valueColumn.Width = 250;
			// 
			// ok
			// 
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(329, 320);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			// 
			// DisplayPhotoProperties
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(416, 356);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.properties);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DisplayPhotoProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Photo Properties";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
