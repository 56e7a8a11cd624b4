/*
 * Builds the trial and activation dialog and works out, while it is built, how much trial is left.
 * LicenseCheck keeps a small byte record under a registry value: it writes the first-run date on
 * first launch and raises a usage count on each later launch. CheaterCheck then compares the
 * current time with the last-write times of several files. If any file is newer than now, the
 * trial is cut to nothing. Entering a full product key and pressing Activate validates it and
 * saves it to Config. A valid key, or choosing the trial, closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using PhotoFinaleCore;
using License = PhotoFinaleCore.License;


namespace PhotoFinale
{
	public class LicenseForm : System.Windows.Forms.Form
	{ 
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label version;
		private System.Windows.Forms.Label normeroURL;
		private System.Windows.Forms.Button continueTrial;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button buyNow;
		private System.Windows.Forms.Label trialTime;
		private System.Windows.Forms.Label buynowlabel;
		private System.Windows.Forms.TextBox key1;
		private System.Windows.Forms.TextBox key2;
		private System.Windows.Forms.TextBox key3;
		private System.Windows.Forms.TextBox key4;
		private System.Windows.Forms.Panel divider2;
		private System.Windows.Forms.Panel divider1;
		private System.Windows.Forms.Button activate;

		public LicenseForm()
		{
			InitializeComponent();

			// Runs before the version label is set. If it returns early because registry access
			// was denied, trialTime keeps its designer text.
			LicenseCheck();

			version.Text = "Version " + PhotoSystem.VersionString;
			this.pictureBox1.Image = Utility.GetAssemblyBitmap(System.Reflection.Assembly.GetExecutingAssembly(), "PhotoFinale.About-2.jpg");

			// Packages other than retail hide the purchase and trial controls. The form is
			// shortened so it ends at buyNow's bottom edge.
			if (PhotoSystem.Package != PhotoSystem.RetailPackage) 
			{
				buynowlabel.Visible = false;
				trialTime.Visible = false;
				buyNow.Visible = false;
				continueTrial.Visible = false;
				divider2.Visible = false;
				this.Height = this.buyNow.Bottom;
			}
		}

		/// <summary>
		/// Fills trialTime from the registry record and CheaterCheck. The days message comes first;
		/// the usages message shows only once the days run out.
		/// </summary>
		private void LicenseCheck()
		{
			// These defaults stand on first run, when no record exists yet, so the full allowances
			// are shown.
			long daysUsed = 0;
			long daysLeft = License.TrialDaysAllowed21;
			long usagesUsed = 0;
			long usagesLeft = License.TrialUsagesAllowed;
			byte[] bytes = null;

			DateTimeWrapper dtToday = DateTimeWrapper.Now;
			RegistryKeyWrapper HKLM = null;
			RegistryKeyWrapper odbcKey = null;
			RegistryKeyWrapper odbcKeyRW = null;

			try
			{
				HKLM = new RegistryKeyWrapper("LM");

				odbcKey = HKLM.OpenSubKey(@"SOFTWARE\Microsoft\ODBC");
				if (odbcKey != null) 
				{
					// The key is first opened read-only to test whether it exists. It is then
					// opened again for writing so the counter can be stored.
					odbcKeyRW = HKLM.OpenSubKey(@"SOFTWARE\Microsoft\ODBC", true);
					bytes = (byte[])odbcKeyRW.GetValue("CurrentVersion");
				}

				if (bytes != null)
				{
					// Parse the bytes to find our information
					DateTimeWrapper dtFirstRun = new DateTimeWrapper((int)bytes[3], (int)bytes[7], (int)bytes[0], "");
					// Raises the usage count and writes it back before anything is computed, so
					// this launch is counted too.
					bytes[2]++;
					odbcKeyRW.SetValue("CurrentVersion", bytes);

					long ticksSinceFirstRun = dtToday.Ticks - dtFirstRun.Ticks; 
					// Integer division drops part days. For example, 2.9 days of ticks counts as 2
					// days used.
					daysUsed = ticksSinceFirstRun / TimeSpan.TicksPerDay;
					daysLeft = License.TrialDaysAllowed21 - daysUsed;

					// On first run the counter starts at License.ProductStamp, not zero, so
					// usagesUsed includes that starting value.
					usagesUsed = bytes[2];					/* Offset 002 = usages */
					usagesLeft = License.TrialUsagesAllowed - usagesUsed;
				}
				else
				{				
					odbcKeyRW = HKLM.CreateSubKey(@"SOFTWARE\Microsoft\ODBC");
					
					// Only offsets 0, 2, 3 and 7 are set below or read above; the code reads or
					// writes no other byte.
					bytes = new byte[] { 0, 27, 0, 0, 65, 21, 223, 0, 0, 12 };

					// Offset 000 = date of first run 
					bytes[0] = (byte)dtToday.Day; 

					// Offset 002 = 'usages' since then
					bytes[2] = License.ProductStamp;
					
					// Offset 003 = year of first run
					bytes[3] = (byte)dtToday.YearMinus1990; 

					// Offset 007 = month of first run
					bytes[7] = (byte)dtToday.Month; 

					odbcKeyRW.SetValue("CurrentVersion", bytes);
					odbcKeyRW.Flush();
				}
				Log.TraceAlways("Completed license check");
			}
			catch (System.UnauthorizedAccessException)
			{
				// Other exception types are not caught here and pass out of the constructor.
				MessageBox.Show("You must have Administrator rights to install or activate Photo Finale.  After activation is complete, all users may run Photo Finale.", Application.ProductName);
				return;
			}
			finally
			{
				// Runs on the early return as well. odbcKeyRW holds either the key opened for
				// writing or the one just created.
				if (HKLM != null) HKLM.Close();
				if (odbcKey != null) odbcKey.Close();
				if (odbcKeyRW != null) odbcKeyRW.Close();
			}

			// Runs only after a successful registry pass. A true result zeroes both allowances,
			// which forces the expired message.
			bool cheater = this.CheaterCheck();
			if (cheater)
			{
				daysLeft = 0;
				usagesLeft = 0;
			}

			if (daysLeft < 0) 
				daysLeft = 0;
			if (usagesLeft < 0) 
				usagesLeft = 0;

			if (daysLeft > 0)
			{
				this.trialTime.Text = "This is a trial version that will expire in " + daysLeft + " days.";
			}
			else if (usagesLeft > 0) 
			{
				this.trialTime.Text = "This is a trial version that will expire after " + usagesLeft + " more usages.";
			}
			else
			{
				this.trialTime.Text = "This trial version has expired.";
				// Only the caption changes: the button still closes the form with OK.
				this.continueTrial.Text = "Continue";
			}
		}


		/// <summary>
		/// Checks six files in turn without stopping early. A file that does not exist is skipped.
		/// A file whose last write time is later than now makes the result true, and one such file
		/// is enough.
		/// </summary>
		protected bool CheaterCheck ()
		{
			int compare;
			bool cheater = false;
			DateTimeWrapper fsCheat;
			DateTimeWrapper now = DateTimeWrapper.Now;

			if (FileWrapper.Exists(License.XPDateVerficationFile1)) 
			{
				fsCheat = FileWrapper.GetLastWriteTime(License.XPDateVerficationFile1);
				compare = DateTimeWrapper.Compare(now, fsCheat);
				if (compare < 0) 
				{
					cheater = true;
				}
			}
			if (FileWrapper.Exists(License.XPDateVerficationFile2)) 
			{
				fsCheat = FileWrapper.GetLastWriteTime(License.XPDateVerficationFile2);
				compare = DateTimeWrapper.Compare(now, fsCheat);
				if (compare < 0) 
				{
					cheater = true;
				}
			}
			if (FileWrapper.Exists(License.XPDateVerficationFile3)) 
			{
				fsCheat = FileWrapper.GetLastWriteTime(License.XPDateVerficationFile3);
				compare = DateTimeWrapper.Compare(now, fsCheat);
				if (compare < 0) 
				{
					cheater = true;
				}
			}

			if (FileWrapper.Exists(License.Win98DateVerficationFile1)) 
			{
				fsCheat = FileWrapper.GetLastWriteTime(License.Win98DateVerficationFile1);
				compare = DateTimeWrapper.Compare(now, fsCheat);
				if (compare < 0) 
				{
					cheater = true;
				}
			}
			if (FileWrapper.Exists(License.Win98DateVerficationFile2)) 
			{
				fsCheat = FileWrapper.GetLastWriteTime(License.Win98DateVerficationFile2);
				compare = DateTimeWrapper.Compare(now, fsCheat);
				if (compare < 0) 
				{
					cheater = true;
				}
			}
			if (FileWrapper.Exists(License.Win98DateVerficationFile3)) 
			{
				fsCheat = FileWrapper.GetLastWriteTime(License.Win98DateVerficationFile3);
				compare = DateTimeWrapper.Compare(now, fsCheat);
				if (compare < 0) 
				{
					cheater = true;
				}
			}

			return cheater;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.continueTrial = new System.Windows.Forms.Button();
			this.divider2 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.version = new System.Windows.Forms.Label();
			this.normeroURL = new System.Windows.Forms.Label();
			this.trialTime = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.buyNow = new System.Windows.Forms.Button();
			this.buynowlabel = new System.Windows.Forms.Label();
			this.divider1 = new System.Windows.Forms.Panel();
			this.key1 = new System.Windows.Forms.TextBox();
			this.key2 = new System.Windows.Forms.TextBox();
			this.key3 = new System.Windows.Forms.TextBox();
			this.key4 = new System.Windows.Forms.TextBox();
			this.activate = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(316, 406);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(99, 17);
			this.label1.TabIndex = 14;
			this.label1.Text = "(c)  2002-2003";
			// 
			// continueTrial
			// 
			this.continueTrial.BackColor = System.Drawing.SystemColors.Control;
			this.continueTrial.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.continueTrial.Location = new System.Drawing.Point(236, 335);
			this.continueTrial.Name = "continueTrial";
			this.continueTrial.Size = new System.Drawing.Size(90, 26);
			this.continueTrial.TabIndex = 10;
			this.continueTrial.Text = "Free Trial";
			this.continueTrial.Click += new System.EventHandler(this.continueTrial_Click);
			// 
			// divider2
			// 
			this.divider2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.divider2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.divider2.Location = new System.Drawing.Point(20, 389);
			this.divider2.Name = "divider2";
			this.divider2.Size = new System.Drawing.Size(388, 4);
			this.divider2.TabIndex = 11;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(19, 17);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(391, 120);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// version
			// 
			this.version.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.version.Location = new System.Drawing.Point(14, 406);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(173, 17);
			this.version.TabIndex = 12;
			this.version.Text = "Version 2.00";
			// 
			// normeroURL
			// 
			this.normeroURL.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.normeroURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.normeroURL.ForeColor = System.Drawing.Color.DarkBlue;
			this.normeroURL.Location = new System.Drawing.Point(229, 406);
			this.normeroURL.Name = "normeroURL";
			this.normeroURL.Size = new System.Drawing.Size(84, 17);
			this.normeroURL.TabIndex = 13;
			this.normeroURL.Text = "Normero, Ltd.";
			this.normeroURL.Click += new System.EventHandler(this.normeroURL_Click);
			// 
			// trialTime
			// 
			this.trialTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.trialTime.Location = new System.Drawing.Point(236, 292);
			this.trialTime.Name = "trialTime";
			this.trialTime.Size = new System.Drawing.Size(167, 38);
			this.trialTime.TabIndex = 9;
			this.trialTime.Text = "This is a trial version that will expire in 30 days";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(3, 143);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(428, 20);
			this.label7.TabIndex = 0;
			this.label7.Text = "Enter your product key now to activate Photo Finale";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buyNow
			// 
			this.buyNow.BackColor = System.Drawing.SystemColors.Control;
			this.buyNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buyNow.Location = new System.Drawing.Point(28, 335);
			this.buyNow.Name = "buyNow";
			this.buyNow.Size = new System.Drawing.Size(90, 26);
			this.buyNow.TabIndex = 8;
			this.buyNow.Text = "Buy Now";
			this.buyNow.Click += new System.EventHandler(this.buyNow_Click);
			// 
			// buynowlabel
			// 
			this.buynowlabel.ForeColor = System.Drawing.Color.Black;
			this.buynowlabel.Location = new System.Drawing.Point(28, 292);
			this.buynowlabel.Name = "buynowlabel";
			this.buynowlabel.Size = new System.Drawing.Size(166, 36);
			this.buynowlabel.TabIndex = 7;
			this.buynowlabel.Text = "Buy now to receive a product key for activation";
			this.buynowlabel.Click += new System.EventHandler(this.buynowlabel_Click);
			// 
			// divider1
			// 
			this.divider1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.divider1.Location = new System.Drawing.Point(19, 260);
			this.divider1.Name = "divider1";
			this.divider1.Size = new System.Drawing.Size(388, 4);
			this.divider1.TabIndex = 6;
			// 
			// key1
			// 
			this.key1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.key1.Location = new System.Drawing.Point(53, 172);
			this.key1.MaxLength = 4;
			this.key1.Name = "key1";
			this.key1.Size = new System.Drawing.Size(69, 22);
			this.key1.TabIndex = 1;
			this.key1.Text = "";
			this.key1.WordWrap = false;
			// 
			// key2
			// 
			this.key2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.key2.Location = new System.Drawing.Point(133, 172);
			this.key2.MaxLength = 4;
			this.key2.Name = "key2";
			this.key2.Size = new System.Drawing.Size(70, 22);
			this.key2.TabIndex = 2;
			this.key2.Text = "";
			this.key2.WordWrap = false;
			// 
			// key3
			// 
			this.key3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.key3.Location = new System.Drawing.Point(214, 172);
			this.key3.MaxLength = 4;
			this.key3.Name = "key3";
			this.key3.Size = new System.Drawing.Size(69, 22);
			this.key3.TabIndex = 3;
			this.key3.Text = "";
			this.key3.WordWrap = false;
			// 
			// key4
			// 
			this.key4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.key4.Location = new System.Drawing.Point(294, 172);
			this.key4.MaxLength = 4;
			this.key4.Name = "key4";
			this.key4.Size = new System.Drawing.Size(70, 22);
			this.key4.TabIndex = 4;
			this.key4.Text = "";
			this.key4.WordWrap = false;
			// 
			// activate
			// 
			this.activate.BackColor = System.Drawing.SystemColors.Control;
			this.activate.Location = new System.Drawing.Point(161, 210);
			this.activate.Name = "activate";
			this.activate.Size = new System.Drawing.Size(90, 27);
			this.activate.TabIndex = 5;
			this.activate.Text = "Activate";
			this.activate.Click += new System.EventHandler(this.activate_Click);
			// 
			// LicenseForm
			// 
			this.AcceptButton = this.activate;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.ClientSize = new System.Drawing.Size(423, 431);
			this.Controls.Add(this.activate);
			this.Controls.Add(this.key4);
			this.Controls.Add(this.key3);
			this.Controls.Add(this.key2);
			this.Controls.Add(this.key1);
			this.Controls.Add(this.divider1);
			this.Controls.Add(this.buynowlabel);
			this.Controls.Add(this.buyNow);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.normeroURL);
			this.Controls.Add(this.version);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.divider2);
			this.Controls.Add(this.continueTrial);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.trialTime);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Photo Finale";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Bound to the company label's click.
		/// </summary>
		private void normeroURL_Click(object sender, System.EventArgs e)
		{
			// xdg-open opens the address in the desktop's browser; Mono's Process.Start takes it for a file.
			Process.Start("xdg-open", "http://www.normero.com");
		}

		private void continueTrial_Click(object sender, System.EventArgs e)
		{
			// Also matches the button's DialogResult set in InitializeComponent.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void buyNow_Click(object sender, System.EventArgs e)
		{
			BuyNow();
		}

		private void buynowlabel_Click(object sender, System.EventArgs e)
		{
			BuyNow();
		}

		/// <summary>
		/// Shared by the Buy Now button and its label. The fixed code string is sent as a query
		/// parameter.
		/// </summary>
		private void BuyNow()
		{
			string code = "3235262232";
			string url = "http://www.normero.com/order/?productid=53199&purchasecode=" + code;
			Process.Start("xdg-open", url);
		}

		private void activate_Click(object sender, System.EventArgs e)
		{
			// Rejects empty fields before any progress dialog appears.
			if (key1.Text == "" || key2.Text == "" || key3.Text == "" || key4.Text == "")
			{
				MessageBox.Show("To activate Photo Finale, please enter your product key.", Application.ProductName);
				return;
			}

			bool success = false;

			ProgressCommandDialog dlg = new ProgressCommandDialog("Validating product key", false);
			dlg.Show();
			// Lets the progress dialog paint before the validation call, which runs on this
			// thread.
			Application.DoEvents();

			if (key1.Text == "" || key2.Text == "" || key3.Text == "" || key4.Text == "")
			{
				success = false;
			}

			// The boxes already force upper case. Four full four-character parts plus three dashes
			// give 19 characters.
			string key = key1.Text.ToUpper() + "-" + key2.Text.ToUpper() + "-" + key3.Text.ToUpper() + "-" + key4.Text.ToUpper();
			if (key.Length != 19)
			{
				success = false;
			}

			try
			{
				Log.TraceAlways("Preparing to validate product key");
				if (ProductKeys.IsValidKey(key))
				{
					success = true;
					Log.TraceAlways("Product key validated");
				}
				else
				{
                    Log.TraceAlways("Product key invalid");
				}
			}
			catch 
			{
				success = false;
			}

			if (!success)
			{
				// Give the user a chance to read what was written
				Thread.Sleep(4000);

				dlg.Close();
				MessageBox.Show("Incorrect product key - Please verify the key carefully and try again.  If you still have problems, please contact license@normero.com.", Application.ProductName);
				return;
			}
			// Sets this value only after a key has been validated.
			ProductKeys.ProductKeyEnteredSuccessfully = 24;

			// The key is saved only on success, in its dashed, upper-case form.
			Config.SetValue("Product Key", key);

			MessageBox.Show("Product activation successful.", Application.ProductName);
			dlg.Close();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
	}
}
