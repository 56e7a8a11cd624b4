/*
 * Shows the current store number and lets the user pick a new one. On OK it either clears the
 * stored id and deletes the dealer profile file, or saves the new id and fetches the store's
 * details behind a progress window. Any exception is logged and shown, and the dialog stays open.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// Support dialog (Ctrl+Shift+F7) that sets the store (co-brand) number the program orders
	/// prints from. The number is stored (CoBrand.SaveID) and the dealer's profile fetched from its
	/// service at once; 0 removes the store from the next start on.
	/// </summary>
	public class SetStore : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label currentLabel;
		private System.Windows.Forms.NumericUpDown storeId;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;

		public SetStore()
		{
			InitializeComponent();
			int id = CoBrand.Id;
			currentLabel.Text = "Current store: " + (id == 0 ? "none" : id.ToString());
			// Clamps the id into the control's range, 0 to 999999999, because setting Value
			// outside it throws; a stored -5 shows as 0.
			storeId.Value = Math.Min(storeId.Maximum, Math.Max(storeId.Minimum, id));
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.currentLabel = new System.Windows.Forms.Label();
			this.storeId = new System.Windows.Forms.NumericUpDown();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.storeId)).BeginInit();
			this.SuspendLayout();
			// 
			// currentLabel
			// 
			this.currentLabel.BackColor = System.Drawing.Color.Transparent;
			this.currentLabel.Location = new System.Drawing.Point(16, 12);
			this.currentLabel.Name = "currentLabel";
			this.currentLabel.Size = new System.Drawing.Size(248, 20);
			this.currentLabel.TabIndex = 0;
			this.currentLabel.Text = "Current store:";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Store number:";
			// 
			// storeId
			// 
			this.storeId.Location = new System.Drawing.Point(120, 40);
			this.storeId.Maximum = new System.Decimal(new int[] {
																	999999999,
																	0,
																	0,
																	0});
			this.storeId.Name = "storeId";
			this.storeId.Size = new System.Drawing.Size(144, 20);
			this.storeId.TabIndex = 2;
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.Location = new System.Drawing.Point(108, 76);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 3;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(189, 76);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 24);
			this.cancel.TabIndex = 4;
			this.cancel.Text = "Cancel";
			// 
			// SetStore
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(280, 112);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.storeId);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.currentLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetStore";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Set Store";
			((System.ComponentModel.ISupportInitialize)(this.storeId)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void ok_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The control allows no decimal places and its maximum is below int.MaxValue, so
				// this cast is exact.
				int id = (int)storeId.Value;
				if (id == 0)
				{
					Config.SetValue("CoBranding ID", 0);
					// Settings are saved before the profile file is deleted, so a failed delete
					// still leaves the id cleared; the exception then reaches the catch.
					Config.SaveSettings();
					if (File.Exists(DealerProfile.DefaultPath))
					{
						File.Delete(DealerProfile.DefaultPath);
					}
					MessageBox.Show(this, "The store has been removed.  Please restart Photo Finale.", Application.ProductName);
				}
				else
				{
					// The id is stored, then the dealer's profile is fetched at once, as the
					// co-brand check at start does.
					CoBrand.SaveID(id);
					// The check time is stamped before Initialize runs, whether or not the fetch
					// succeeds.
					Config.SetValue("Last CoBrand Update Check", DateTime.Now);
					Config.SaveSettings();
					ProgressCommandDialog dialog = new ProgressCommandDialog("Checking for updates", false);
					// Show is modeless, and DoEvents lets the window paint before
					// CoBrand.Initialize runs on this same thread.
					dialog.Show();
					Application.DoEvents();
					CoBrand.Initialize();
					dialog.Close();
					// A failed fetch is not an error here: the id stays saved and the dialog still
					// closes with OK.
					if (CoBrand.Initialized)
					{
						MessageBox.Show(this, "The store has been set to " + CoBrand.Name + ".", Application.ProductName);
					}
					else
					{
						MessageBox.Show(this, "The store has been set.  Its details could not be fetched now; Photo Finale will try again when it next starts.", Application.ProductName);
					}
				}
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				// Neither DialogResult nor Close is reached, so the user can try another number or
				// cancel.
				Log.Exception(ex);
				MessageBox.Show(this, "The store could not be set.  " + ex.Message, Application.ProductName);
			}
		}
	}
}
