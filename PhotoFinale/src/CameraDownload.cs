/*
 * Builds the list of photo sources for the download step and passes it on to CameraDownloadDialog.
 * FindDevices runs when the form is built, on Refresh, and after a transfer that did not end with
 * OK. Each time, it rebuilds photoDevices from LowLib, from TwainLib and from the ready removable
 * and CD drives, then refills deviceList with one row per entry and tags each row with its
 * PhotoDeviceInfo. next_Click reads the selected row's tag, stores its Description in Config and
 * shows CameraDownloadDialog with the whole photoDevices list. Only an OK result copies
 * TargetFolders and closes this form.
 */
namespace PhotoFinale
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// First step of "From Camera, Scanner, CD, Card Reader": lists the devices photos can come
	/// from (the cameras and scanners LowLib and TwainLib report, and the card readers and CDs in
	/// the drives) and hands them to CameraDownloadDialog, which does the transfer. After OK,
	/// TargetFolders holds the folders the photos went into.
	/// </summary>
	public class CameraDownload : System.Windows.Forms.Form
	{
		/// <summary>
		/// Replaced by the dialog's list on OK, and stays empty if this form is cancelled.
		/// </summary>
		public ArrayList TargetFolders = new ArrayList();

		private System.Windows.Forms.Label instructions;
		private System.Windows.Forms.ListView deviceList;
		private System.Windows.Forms.ColumnHeader deviceColumn;
		private System.Windows.Forms.ColumnHeader locationColumn;
		private System.Windows.Forms.Button refresh;
		private System.Windows.Forms.Button next;
		private System.Windows.Forms.Button cancel;

		/// <summary>
		/// Entries are added in the same order as the rows of deviceList, which the index-based
		/// selection of the last device relies on.
		/// </summary>
		private ArrayList photoDevices = new ArrayList();
		/// <summary>
		/// The camera stand-in registers with LowLib's device list once per run.
		/// </summary>
		private static bool camerasRegistered = false;

		public CameraDownload(MainForm owner)
		{
			InitializeComponent();
			FindDevices();
		}

		/// <summary>
		/// Fresh device objects each time, because the transfer adds its source folders to them.
		/// </summary>
		private void FindDevices()
		{
			photoDevices = new ArrayList();
			// One try covers registration and both libraries. If the Twain query throws after WIA
			// succeeded, the WIA devices stay and all Twain sources are lost, and if WIA throws,
			// Twain is never queried. Drives are still scanned below either way.
			try
			{
				if (!camerasRegistered)
				{
					// The flag is set before Register is called, so a Register call that throws is
					// not attempted again on Refresh.
					camerasRegistered = true;
					Stubs.Camera.FolderCamera.Register();
				}
				photoDevices.AddRange(new LowLib.WiaDeviceManager().GetDevices());
				photoDevices.AddRange(TwainLib.Twain.Sources());
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}

			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				try
				{
					// A drive with no medium is not ready and is skipped, so an empty card reader
					// never appears in the list.
					if (!drive.IsReady) continue;
					LowLib.PhotoDeviceType type;
					string kind;
					if (drive.DriveType == DriveType.Removable)
					{
						type = LowLib.PhotoDeviceType.FlashMemory;
						kind = "Card Reader";
					}
					else if (drive.DriveType == DriveType.CDRom)
					{
						type = LowLib.PhotoDeviceType.OpticalDisk;
						kind = "CD";
					}
					else
					{
						continue;
					}

					string root = drive.RootDirectory.FullName;
					string label = drive.VolumeLabel;
					LowLib.PhotoDeviceInfo info = new LowLib.PhotoDeviceInfo();
					info.Type = type;
					// An unlabeled card at E:\ gives Name "Card Reader" and Description "Card
					// Reader (Card Reader, E:\)".
					info.Name = (label != null && label != "") ? label : kind;
					info.Description = kind + " (" + info.Name + ", " + root + ")";
					// The root path is both Id and Port, so the Location column shows it.
					info.Id = root;
					info.Port = root;
					photoDevices.Add(info);
				}
				catch (Exception ex)
				{
					// A drive that goes away while it is read is left out.
					Log.Exception(ex);
				}
			}

			deviceList.Items.Clear();
			foreach (LowLib.PhotoDeviceInfo info in photoDevices)
			{
				// Port can be null for devices reported by the libraries, so those rows show an
				// empty location.
				ListViewItem item = new ListViewItem(new string[] { info.Description, info.Port != null ? info.Port : "" });
				item.Tag = info;
				deviceList.Items.Add(item);
			}
			if (deviceList.Items.Count > 0)
			{
				string lastDeviceUsed = (string)Config.GetValue("Last Device Used");
				int selected = 0;
				// The loop has no break, so the last matching Description wins. With no match, the
				// first row stays selected.
				for (int i = 0; i < photoDevices.Count; i++)
				{
					if (((LowLib.PhotoDeviceInfo)photoDevices[i]).Description == lastDeviceUsed) selected = i;
				}
				deviceList.Items[selected].Selected = true;
				instructions.Text = "Photo Finale found these devices.  Choose the one that holds your photos and click Next.";
			}
			else
			{
				instructions.Text = "No camera, scanner, card reader or CD with photos was found.  Connect your camera or insert your memory card or CD, then click Refresh.";
			}
			// Next is enabled whenever there are rows, but the selection can still be empty, so
			// next_Click checks it again.
			next.Enabled = deviceList.Items.Count > 0;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.instructions = new System.Windows.Forms.Label();
			this.deviceList = new System.Windows.Forms.ListView();
			this.deviceColumn = new System.Windows.Forms.ColumnHeader();
			this.locationColumn = new System.Windows.Forms.ColumnHeader();
			this.refresh = new System.Windows.Forms.Button();
			this.next = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// instructions
			// 
			this.instructions.BackColor = System.Drawing.Color.Transparent;
			this.instructions.Location = new System.Drawing.Point(12, 12);
			this.instructions.Name = "instructions";
			this.instructions.Size = new System.Drawing.Size(400, 32);
			this.instructions.TabIndex = 0;
			// 
			// deviceList
			// 
			this.deviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.deviceColumn,
																						 this.locationColumn});
			this.deviceList.FullRowSelect = true;
			this.deviceList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.deviceList.HideSelection = false;
			this.deviceList.Location = new System.Drawing.Point(12, 52);
			this.deviceList.MultiSelect = false;
			this.deviceList.Name = "deviceList";
			this.deviceList.Size = new System.Drawing.Size(400, 136);
			this.deviceList.TabIndex = 1;
			this.deviceList.View = System.Windows.Forms.View.Details;
			this.deviceList.DoubleClick += new System.EventHandler(this.next_Click);
			// 
			// deviceColumn
			// 
			this.deviceColumn.Text = "Device";
			this.deviceColumn.Width = 250;
			// 
			// locationColumn
			// 
			this.locationColumn.Text = "Location";
			this.locationColumn.Width = 130;
			// 
			// refresh
			// 
			this.refresh.BackColor = System.Drawing.SystemColors.Control;
			this.refresh.Location = new System.Drawing.Point(12, 200);
			this.refresh.Name = "refresh";
			this.refresh.Size = new System.Drawing.Size(75, 24);
			this.refresh.TabIndex = 2;
			this.refresh.Text = "&Refresh";
			this.refresh.Click += new System.EventHandler(this.refresh_Click);
			// 
			// next
			// 
			this.next.BackColor = System.Drawing.SystemColors.Control;
			this.next.Location = new System.Drawing.Point(256, 200);
			this.next.Name = "next";
			this.next.Size = new System.Drawing.Size(75, 24);
			this.next.TabIndex = 3;
			this.next.Text = "&Next >";
			this.next.Click += new System.EventHandler(this.next_Click);
			// 
			// cancel
			// 
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(337, 200);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 24);
			this.cancel.TabIndex = 4;
			this.cancel.Text = "Cancel";
			// 
			// CameraDownload
			// 
			this.AcceptButton = this.next;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(424, 236);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.next);
			this.Controls.Add(this.refresh);
			this.Controls.Add(this.deviceList);
			this.Controls.Add(this.instructions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CameraDownload";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Get Photos from Camera, Scanner, CD, or Card Reader";
			this.ResumeLayout(false);
		}
		#endregion

		private void refresh_Click(object sender, System.EventArgs e)
		{
			FindDevices();
		}

		/// <summary>
		/// The chosen device becomes "Last Device Used", which CameraDownloadDialog selects in its
		/// own list.
		/// </summary>
		private void next_Click(object sender, System.EventArgs e)
		{
			if (deviceList.SelectedItems.Count == 0) return;
			LowLib.PhotoDeviceInfo chosen = (LowLib.PhotoDeviceInfo)deviceList.SelectedItems[0].Tag;
			Config.SetValue("Last Device Used", chosen.Description);

			// The dialog gets the full device list rather than only the chosen device, so the
			// Config value set just above is what picks the device there.
			CameraDownloadDialog dlg = new CameraDownloadDialog(photoDevices, new TwainLib.Twain());
			DialogResult result = dlg.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				TargetFolders = dlg.TargetFolders;
				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}
			// The transfer dialog adds source folders to the devices, so they are listed afresh.
			FindDevices();
		}
	}
}
