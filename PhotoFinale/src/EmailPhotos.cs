/*
 * Runs a WinForms dialog that e-mails a list of photos as JPEG attachments written to the temp
 * data directory. The constructors copy the caller's Hashtable of PhotoInfo keys (optionally
 * adding a saved copy of the viewer's image) and fill the list view and the size choices.
 * Recipients come either from the AddressBook dialog, kept in recipientAddresses/recipientNames,
 * or from typed text parsed on Send. OK_Click then parses recipients, converts every listed photo
 * to a temp JPEG, warns on large totals, and sends through either NormeroMailMessage or Simple
 * MAPI. The progressDialog field is shared by all of these steps.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Net;
using System.IO;
using PhotoFinaleCore;

namespace PhotoFinale
{
	/// <summary>
	/// Dialog that sends the selected photos by e-mail.
	/// </summary>
	public class EmailPhotos : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox preview;
		/// <summary>
		/// Each entry carries a Size as user data, which OK_Click reads back by index.
		/// </summary>
		private BrinoVik.DataComboBox sizes;
		/// <summary>
		/// Each row carries its PhotoInfo as user data, which is the list PrepareAttachmentFiles
		/// reads from at send time.
		/// </summary>
		private BrinoVik.DataListView pictureList;
		
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox recipients;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Label label3;
		// Hashtable containing all the photos to send
		private Hashtable selectedPhotos;
		private System.Windows.Forms.Button to;
		/// <summary>
		/// Session handle filled by MAPILogon; zero means no session.
		/// </summary>
		private int MAPISession = 0;
		private ProgressDialog progressDialog;
		/// <summary>
		/// Non-null only after an address book pick or a successful ParseRecipients; cleared
		/// together with recipientNames whenever the user edits the text.
		/// </summary>
		private string[] recipientAddresses;
		private string[] recipientNames;
		/// <summary>
		/// Lets To_Click change the text box without Recipients_TextChanged discarding the address
		/// book arrays.
		/// </summary>
		private bool watchTextChange = true;

		/// <summary>
		/// The viewer's current image is always attached as a fresh JPEG; if it came from a listed
		/// photo, that photo's entry is replaced rather than sent twice.
		/// </summary>
		public EmailPhotos(Viewer viewer, PhotoInfo viewerPhotoInfo, Hashtable originalSelectedPhotos)
		{
			// call initialize here before we play with selectedPhotos
			Initialize(originalSelectedPhotos);
			
			// copy viewer pic to temp if necessary
			string viewerPic;
			// Initialize has already emptied the temp directory, so the file saved below survives;
			// reversing the order would delete it, and selectedPhotos would still be null.
			if (viewerPhotoInfo != null)
			{
				viewerPic = PhotoSystem.TempDataDirectory + viewerPhotoInfo.Name + ".jpg";
				selectedPhotos.Remove(viewerPhotoInfo);
			}
			else
			{
				viewerPic = PhotoSystem.TempDataDirectory + "My Photo.jpg";
			}
			// Saved at JPEG quality 95.
			Utility.SavePhotoImage(viewer.PhotoImage, viewerPic, null, POLYIMAGE2Lib.FormatType.ALG_COMP_JPEG, 95);
			viewerPhotoInfo = new PhotoInfo(viewerPic);
			// The Hashtable is used as a set: photos are keys, and the value 0 is never read.
			selectedPhotos.Add(viewerPhotoInfo, 0);

			InitializePhotoListView();
		}

		/// <summary>
		/// Plain variant with no viewer image: the list shows exactly the copied selection.
		/// </summary>
		public EmailPhotos(Hashtable originalSelectedPhotos)
		{
			// call initialize here before we play with selectedPhotos
			Initialize(originalSelectedPhotos);

			InitializePhotoListView();
		}

		#region Methods
		private void InitializePhotoListView()
		{
			// add our columns to our list
			pictureList.Columns.Add("Photos", 600, HorizontalAlignment.Left);

			// add all the files in the directory to the ListView
			foreach (DictionaryEntry entry in selectedPhotos)
			{
				// The key is the PhotoInfo; the value is ignored.
				PhotoInfo photoInfo = (PhotoInfo)entry.Key;

				// set nice name for .jpeg files
				ListViewItem item = new ListViewItem();
				// use only the file name, no directory or extension
				item.Text = photoInfo.FileName;
				item.ImageIndex = 0;

				pictureList.AddUserDataItem(item, photoInfo);
			}
			// Selecting the first row fires pictureList_SelectedIndexChanged, which loads the
			// preview and enables Send; with no rows, Send keeps its default state.
			if (pictureList.Items.Count > 0)
			{
				pictureList.Items[0].Selected = true;
			}

			sizes.AddUserDataItem(0, "Small  (320x200)", new Size(320 , 200));
			sizes.AddUserDataItem(1, "Medium  (640x480)", new Size(640 , 480));
			sizes.AddUserDataItem(2, "Large  (800x600)", new Size(800, 600));
			sizes.AddUserDataItem(3, "Extra Large  (1024x768)", new Size(1024, 768));
			// The full-size choice carries 0x0 instead of real dimensions; ConvertAndResize
			// decides what that means.
			sizes.AddUserDataItem(4, "Full Image Size", new Size(0, 0));
			// Medium is the default.
			sizes.SelectedIndex = 1;

			// Restores the list saved after the last successful send; the resulting TextChanged
			// only clears arrays that are still null here.
			recipients.Text = (string)Config.GetValue("Last EMail Recipient List");
		}
		
        private void Initialize(Hashtable originalSelectedPhotos)
		{
			InitializeComponent();
			// Works on a copy, so removals and the rebuild in PrepareAttachmentFiles never touch
			// the caller's table.
			selectedPhotos = new Hashtable(originalSelectedPhotos);

			try
			{
				// Failures are swallowed so the dialog still opens if some temp file can't be
				// deleted.
				Utility.DeleteDirectoryContents(PhotoSystem.TempDataDirectory, DeleteDirectoryOptions.DontDeleteDirectory);
			}
			catch {}
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// With no selected row, Send is disabled, so OK_Click never runs with an empty selection.
		/// </summary>
		private void pictureList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// nothing to send
			if (pictureList.SelectedItems.Count < 1)
			{
				preview.Image = null;
				OK.Enabled = false;
				return;
			}
			OK.Enabled = true;

			// get the picture info
			int index = pictureList.SelectedIndices[0];
			// GetUserData returns the PhotoInfo attached in InitializePhotoListView.
			PhotoInfo photoInfo = (PhotoInfo)pictureList.GetUserData(index);

			// set the image 
			preview.Image = ImageCache.GetPhoto(photoInfo, preview.Size);
		}

		/// <summary>
		/// Removing a row is enough: selectedPhotos is rebuilt from the list rows on send, so
		/// deleted photos are not attached.
		/// </summary>
		private void pictureList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				// nothing to remove
				if (pictureList.SelectedIndices.Count == 0)
				{
					return;
				}
				// get the picture info, remove it and some GUI stuff
				int index = pictureList.SelectedIndices[0];
				ListViewItem listViewItem = pictureList.SelectedItems[0];
				pictureList.RemoveUserDataItem(listViewItem);

				// reselect item
				for ( ; index >= pictureList.Items.Count; index--) {}
				if (index >= 0)
				{
					pictureList.Items[index].Selected = true;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			preview = new System.Windows.Forms.PictureBox();
			sizes = new BrinoVik.DataComboBox();
			label3 = new System.Windows.Forms.Label();
			pictureList = new BrinoVik.DataListView();
			label5 = new System.Windows.Forms.Label();
			recipients = new System.Windows.Forms.TextBox();
			OK = new System.Windows.Forms.Button();
			cancel = new System.Windows.Forms.Button();
			to = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(17, 81);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(191, 16);
			label1.TabIndex = 6;
			label1.Text = "Photos:";
			// 
			// preview
			// 
			preview.Anchor = System.Windows.Forms.AnchorStyles.None;
			preview.Location = new System.Drawing.Point(227, 96);
			preview.Name = "preview";
			preview.Size = new System.Drawing.Size(158, 135);
			preview.TabIndex = 3;
			preview.TabStop = false;
			// 
			// size
			// 
			sizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			sizes.Location = new System.Drawing.Point(18, 265);
			sizes.Name = "size";
			sizes.Size = new System.Drawing.Size(121, 21);
			sizes.TabIndex = 4;
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(18, 250);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(134, 15);
			label3.TabIndex = 3;
			label3.Text = "Size:";
			// 
			// pictureList
			// 
			pictureList.FullRowSelect = true;
			pictureList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			pictureList.Location = new System.Drawing.Point(17, 97);
			pictureList.Name = "pictureList";
			pictureList.Size = new System.Drawing.Size(191, 134);
			pictureList.TabIndex = 2;
			pictureList.View = System.Windows.Forms.View.Details;
			pictureList.KeyDown += new System.Windows.Forms.KeyEventHandler(pictureList_KeyDown);
			pictureList.SelectedIndexChanged += new System.EventHandler(pictureList_SelectedIndexChanged);
			// 
			// label5
			// 
			label5.Location = new System.Drawing.Point(17, 19);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(191, 15);
			label5.TabIndex = 2;
			label5.Text = "E-mail Address to Send to:";
			// 
			// recipients
			// 
			recipients.Location = new System.Drawing.Point(62, 38);
			recipients.Name = "recipients";
			recipients.Size = new System.Drawing.Size(324, 20);
			recipients.TabIndex = 0;
			recipients.Text = "";
			recipients.TextChanged += new System.EventHandler(Recipients_TextChanged);
			// 
			// OK
			// 
			OK.BackColor = System.Drawing.SystemColors.Control;
			OK.Location = new System.Drawing.Point(236, 265);
			OK.Name = "OK";
			OK.Size = new System.Drawing.Size(70, 23);
			OK.TabIndex = 4;
			OK.Text = "Send";
			OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// cancel
			// 
			cancel.BackColor = System.Drawing.SystemColors.Control;
			cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancel.Location = new System.Drawing.Point(315, 265);
			cancel.Name = "cancel";
			cancel.Size = new System.Drawing.Size(70, 23);
			cancel.TabIndex = 5;
			cancel.Text = "Cancel";
			cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// to
			// 
			to.BackColor = System.Drawing.SystemColors.Control;
			to.Location = new System.Drawing.Point(17, 39);
			to.Name = "to";
			to.Size = new System.Drawing.Size(35, 23);
			to.TabIndex = 1;
			to.Text = "To:";
			to.Click += new System.EventHandler(this.To_Click);
			// 
			// EmailPhotos
			// 
			AcceptButton = this.OK;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			CancelButton = this.cancel;
			ClientSize = new System.Drawing.Size(405, 306);
			Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                this.to,
                                                                this.recipients,
                                                                this.label5,
                                                                this.pictureList,
                                                                this.label3,
                                                                this.sizes,
                                                                this.cancel,
                                                                this.OK,
                                                                this.label1,
                                                                this.preview});
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			HelpButton = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "EmailPhotos";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Email Photos";
			HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
			ResumeLayout(false);
		}
		#endregion

		private void HelpRequested_Click(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			THelp.ShowTopic("E-Mail");
		}

		private void To_Click(object sender, System.EventArgs e)
		{
			AddressBook addressBook = new AddressBook();
			// The dialog is modal and owned by this form.
			DialogResult result = addressBook.ShowDialog(this);

			if (result == DialogResult.Cancel)
				return;

			// The arrays are copied, so this form keeps its own names and addresses.
			recipientNames = new string[addressBook.RecipientNames.Length];
			recipientAddresses = new string[addressBook.RecipientAddresses.Length];
			addressBook.RecipientNames.CopyTo(recipientNames, 0);
			addressBook.RecipientAddresses.CopyTo(recipientAddresses, 0);

			int numRecipients = recipientAddresses.Length;
			if (numRecipients > 0)
			{
				string name = "";
				string recipientList = "";

				// split up the strings so we can do optional setting of name
				for (int i = 0 ; i < numRecipients ; i++)
				{
					// Only addresses go into the text box; names are kept separately for the MAPI
					// recipient display name.
					name = recipientAddresses[i];
					recipientList += name;
					recipientList += "; ";
				}
				// Without this guard the assignment would fire Recipients_TextChanged and null the
				// arrays just copied.
				watchTextChange = false;
				recipients.Text = recipientList;
				watchTextChange = true;
			}
		}

		private void Recipients_TextChanged(object sender, System.EventArgs e)
		{
			if (watchTextChange)
			{
				// Any manual edit drops the address book pick, so ParseRecipients re-reads the
				// typed text and SendMAPIMessage falls back to using addresses as names.
				recipientAddresses = null;
				recipientNames = null;
			}
		}

		/// <summary>
		/// Order: recipients, optional mail-select dialog, attachment conversion, size warning,
		/// sending, then saving the recipient text. Each early return closes the progress dialog it
		/// opened.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			// get the size of the photo we'll send
			int index = sizes.SelectedIndex;
			Size photoSize = (Size)sizes.GetUserData(index);

			try
			{
				// ParseRecipients shows its own message on failure.
				if (!ParseRecipients())
					return;

				// give user a chance to change our settings
				if ((bool)Config.GetValue("Show Mail Select"))
				{
					EMailSelect eMailSelect = new EMailSelect();
					DialogResult result = eMailSelect.ShowDialog(this);
	
					if (result == DialogResult.Cancel)
						return;
				}
				
				progressDialog = new ProgressDialog();

				// resize if needed
				if (!PrepareAttachmentFiles(photoSize))
				{
					progressDialog.Close();
					return;
				}
				int overSize = (int)Config.GetValue("Warn Mail Attachment Over");
				// Measures the converted temp files, since PrepareAttachmentFiles has just rebuilt
				// selectedPhotos. Example: three 400,000-byte files total 1,200,000 bytes and
				// trigger the prompt.
				if (TotalAttachmentSize > 1000000)
				{
					DialogResult result = MessageBox.Show("The size of the photo(s) you are sending is greater than 1 Megabyte.  If your message is not received you may need to reduce the size or number of photos sent at one time.  Proceed to send E-Mail?", Application.ProductName, MessageBoxButtons.YesNo); 
					if (result == DialogResult.No)
					{
						progressDialog.Close();
						return;
					}
				}

				if ((bool)Config.GetValue("Use Normero Mail"))
				{
					// send a photo e-mail from Normero
					bool mailCancelled = SendNormeroMail();
					// SendNormeroMail returns true when the user aborted.
					if (mailCancelled)
					{
						progressDialog.Close();
						return;
					}
				}
				else
				{
					// use MAPI to send the file(s).  ewwww!
					SendMAPI();
				}

				// save recipient list for next time
				Config.SetValue("Last EMail Recipient List", recipients.Text);

				progressDialog.Close();
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (WebException)
			{
				if (progressDialog != null) progressDialog.Close();
				MessageBox.Show(this, "There was a problem connecting to the Internet.  The e-mail message could not be sent", Application.ProductName);
			}
			catch (Exception)
			{
				if (progressDialog != null) progressDialog.Close();
				MessageBox.Show(this, "The e-mail message could not be sent.", Application.ProductName);
			}
		}

		private bool ParseRecipients()
		{
			// did they use the Address Book?
			if (recipientAddresses != null)
			{
				// Address book results are taken as they are, without validation.
				return true;
			}

			// nothing entered, ask for recipient
			if (recipients.Text == "")
			{
				MessageBox.Show(this, "Please enter a recipient for this e-mail.", Application.ProductName);
				return false;
			}

			// make sure that all addresses entered in the list box are valid
			char[] commaOrSemi = {',', ';'};
			char[] commaSpaceOrSemiTrim = {',', ';', ' '};
			string trimmedText = recipients.Text.Trim(commaSpaceOrSemiTrim);

			recipientAddresses = trimmedText.Split(commaOrSemi);

			for (int i = 0 ; i < recipientAddresses.Length ; i++)
			{
				recipientAddresses[i] = recipientAddresses[i].Trim();
				recipientAddresses[i] = Utility.RemoveInvalidFilenameCharacters(recipientAddresses[i]);

				if (!Utility.IsValidEMail(recipientAddresses[i]))
				{
					// parsed again on the next Send, not taken for an address book pick
					recipientAddresses = null;
					MessageBox.Show("Please enter a valid e-mail address.", Application.ProductName);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns false only when the user aborted; conversion errors propagate to OK_Click's
		/// catch blocks.
		/// </summary>
		private bool PrepareAttachmentFiles(Size photoSize)
		{
			bool sendEmail = true;

			progressDialog.Text = "Preparing Photos for E-Mail...";
			progressDialog.Show();
			// The loop runs on the UI thread, so pumping messages lets the progress dialog paint
			// and register a Cancel click.
			Application.DoEvents();

			// rebuild the photo list from the new attachment files
			selectedPhotos.Clear();
			
			// Reads from the list rows, not the old table, so deletions made with the Delete key
			// are honoured.
			for (int i = 0 ; i < pictureList.Items.Count ; i++)
			{
				progressDialog.Message = "Creating photo attachment " + (i+1) + " of " + pictureList.Items.Count;
				// Progress is the fraction done before this item: with 4 items it shows 0, 0.25,
				// 0.5, then 0.75.
				progressDialog.Progress = (float)i/(float)pictureList.Items.Count;
				
				// Checked before each conversion, so the photo in progress finishes before the
				// abort is noticed.
				if (progressDialog.DialogResult == DialogResult.Abort)
				{
					// user cancelled
					MessageBox.Show("Send E-Mail Cancelled", Application.ProductName);
					sendEmail = false;
					return sendEmail;
				}
				
				// get photoinfo
				PhotoInfo oldPhotoInfo = (PhotoInfo)pictureList.GetUserData(i);

				// set our new target location
				string targetFilename = PhotoSystem.TempDataDirectory + oldPhotoInfo.Name + ".jpg";
				// Picks a name not already in use, so photos with the same Name don't overwrite
				// each other's attachment.
				targetFilename = Utility.GetUnusedFileName(targetFilename);

				// convert from BMP or whatever it apparently is to a .JPEG
				// and resize the photo if needed
				ImageOperations.ConvertAndResize(oldPhotoInfo, targetFilename, photoSize);

				// modify our hashtable to point to the new attachment files
				oldPhotoInfo = new PhotoInfo(targetFilename);
				selectedPhotos.Add(oldPhotoInfo, 0);
			}

			return sendEmail;
		}

		private string MessageSubject
		{
			get
			{
				// An empty first name, from an empty "My Name", gives the generic subject.
				if (SenderFirstName != "")
				{
					return "New Photos from " + SenderFirstName;
				}
				else
				{
					return "You have received new photos.";
				}
			}
		}

		private string SenderAddress
		{
			get
			{
				return (string)Config.GetValue("My EMail Address");
			}
		}

		private string SenderName
		{
			get
			{
				return (string)Config.GetValue("My Name");
			}
		}

		private string SenderFirstName
		{
			get
			{
			
				string mySenderName = (string)Config.GetValue("My Name");
				char[] delimiters = {',', ' '};
		
				// Splits on commas and spaces and keeps the first piece: "John Smith" gives
				// "John", while "Smith, John" gives "Smith".
				string[] StringArray = mySenderName.Trim().Split(delimiters);

				return StringArray[0];
			}
		}
			

		private string MessageBody
		{
			get
			{
				string message;
				string footer = "---------------------------------------------------\r\n" +
							"This message was sent using Photo Finale\r\n" +
							"Get a free 21 day trial at www.photo-software.example\r\n";
				// The same first-name test as MessageSubject, so the subject and body agree on
				// whether a name is shown.
				if (SenderFirstName != "")
				{
					message = SenderFirstName + " has sent you new photos.\r\n\r\n" +
							"To view the photos, save the attachments and double click on the photos.\r\n\r\n\r\n\r\n";
				}
				else
				{
					message = "You have been sent new photos.\r\n\r\n" +
							"To view the photos, save the attachments and double click on the photos.\r\n\r\n\r\n\r\n";
				}

				// The footer is appended to both variants.
				return message + footer;
			}
		}

		private long TotalAttachmentSize
		{
			get
			{
				long size = 0;
				
				foreach (DictionaryEntry entry in selectedPhotos)
				{
					PhotoInfo photoInfo = (PhotoInfo)entry.Key;
					// Sums file lengths in bytes.
					size = size + photoInfo.FileInfo.Length;
				}
				return size;
			}
		}

		private bool SendNormeroMail()
		{
			progressDialog.Text = "Sending Photo E-Mail...";
			Application.DoEvents();

			NormeroMailMessage message = new NormeroMailMessage();
			message.From = SenderAddress;
			message.To = recipientAddresses;
			message.Subject = MessageSubject;
			message.Body = MessageBody;
			
			// The handler updates the progress dialog during Send and returns false when the user
			// aborts.
			message.SendMailProgress += new NormeroMailMessage.SendMailProgressEventHandler(SendMailProgress);
			foreach (DictionaryEntry entry in selectedPhotos)
			{
				// use file names for attachment
				PhotoInfo photoInfo = (PhotoInfo)entry.Key;
				// Attachments are added by full path to the temp JPEGs.
				message.Attachments.Add(photoInfo.FileInfo.FullName);
			}
			message.Send();
			// Abort is detected after Send returns, through the dialog state that SendMailProgress
			// also checks.
			if (progressDialog.DialogResult == DialogResult.Abort)
			{
				// user cancelled
				return true;
			}
			progressDialog.Message = "Photo E-Mail has been sent.";
			MessageBox.Show("Photo E-Mail has been sent.", Application.ProductName);
			
			return false;
		}

		private void SendMAPI()
		{
			// logon to MAPI
			int errCode = SimpleMAPI.MAPILogon(0, "", "", SimpleMAPI.MAPI_LOGON_UI, 0, out MAPISession);
			// A zero session is treated as failure even when the call reports success.
			if ((errCode != SimpleMAPI.SUCCESS_SUCCESS) || (MAPISession == 0))
			{
				// some error
				throw new Exception("MAPI logon error has occurred.");
			}

			// send the message
			errCode = SendMAPIMessage();

			// done sending message, cleanup
			SimpleMAPI.MAPILogoff(MAPISession, 0, SimpleMAPI.MAPI_LOGOFF_SHARED, 0);
			// Logoff has already run, so the session is released before a send error is raised.
			if (errCode != SimpleMAPI.SUCCESS_SUCCESS)
			{
				// some error
				throw new Exception("MAPI send error has occurred.");
			}
		}
		
		/// <summary>
		/// percentageComplete is a fraction: the "##0%" format multiplies it by 100, so 0.45 shows
		/// as "45%".
		/// </summary>
		private bool SendMailProgress(float percentageComplete, string attachmentName, int attachmentNumber, int attachmentTotal)
		{
			progressDialog.Progress = percentageComplete;
			progressDialog.Message = attachmentName + " (" + attachmentNumber + " of " + attachmentTotal + ")  " + percentageComplete.ToString("##0%") + " complete";
			if (progressDialog.DialogResult == DialogResult.Abort)
			{
				// user cancelled
				progressDialog.Close();
				MessageBox.Show("Send E-Mail Cancelled", Application.ProductName);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the raw MAPISendMail code; SendMAPI decides whether it is an error.
		/// </summary>
		private int SendMAPIMessage()
		{
			// set recipients from recipientList array
			SimpleMAPI.MapiRecipDesc[] lpRecips;
			// Null rather than an empty array when there are no recipients.
			if (recipientAddresses.Length > 0)
			{
				lpRecips = new SimpleMAPI.MapiRecipDesc[recipientAddresses.Length];
			}
			else
			{
				lpRecips = null;
			}

			// set attachments from selectedPhotos hashtable
			SimpleMAPI.MapiFileDesc[] lpFiles;
			if (selectedPhotos.Count > 0)
			{
				lpFiles = new SimpleMAPI.MapiFileDesc[selectedPhotos.Count];
			}
			else
			{
				lpFiles = null;
			}
			int index = 0;
			foreach (DictionaryEntry entry in selectedPhotos)
			{
				// use file names for attachment
				PhotoInfo photoInfo = (PhotoInfo)entry.Key;

				// set our file information for each file
				lpFiles[index].Flags = 0;
				lpFiles[index].lpFileType = null;
				lpFiles[index].szFileName = photoInfo.FileInfo.Name;
				lpFiles[index].szPathName = photoInfo.FileInfo.FullName;
				// Positions are 1-based.
				lpFiles[index].nPosition = index + 1;
				lpFiles[index].Reserved = 0;
				index++;
			}

			// set the recipient information
			for (int i = 0 ; i < recipientAddresses.Length; i++)
			{
				lpRecips[i].lpEID = null;
				// The SMTP: prefix gives the address type, so the client doesn't have to resolve
				// the string.
				lpRecips[i].szAddress = "SMTP:" + recipientAddresses[i];
				if (recipientNames != null)
				{
					// recipientNames is set and cleared together with recipientAddresses, so index
					// i matches the same address book entry.
					lpRecips[i].szName = recipientNames[i];
				}
				else
				{
					lpRecips[i].szName = recipientAddresses[i];
				}
                lpRecips[i].cbEID = 0;
				lpRecips[i].RecipClass = SimpleMAPI.MAPI_TO;
				lpRecips[i].Reserved = 0;
			}
			
			// set structure info
			SimpleMAPI.MapiMessage sMessage;
			sMessage.Flags = 0;
			sMessage.nFileCount = selectedPhotos.Count;
			sMessage.lpFiles = lpFiles;
			sMessage.lpOriginator = null;
			// The counts come from the same collections used to fill the arrays, so they match the
			// array lengths.
			sMessage.nRecipCount = recipientAddresses.Length;
			sMessage.lpRecips = lpRecips;
			sMessage.szConversationID = "";
			sMessage.szDateReceived = "";
			sMessage.szMessageType = null;
			sMessage.szNoteText = MessageBody;
			sMessage.szSubject = MessageSubject;
			sMessage.Reserved = 0;
	
			// send the message through the mail client's dialog
			return SimpleMAPI.MAPISendMail(MAPISession, 0, sMessage, SimpleMAPI.MAPI_DIALOG, 0);
		}

		#endregion

		/// <summary>
		/// Also bound as CancelButton, so Esc ends here too.
		/// </summary>
		private void cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
