/*
 * Adds or edits one address book contact and saves it itself. ok_Click checks the trimmed name and
 * e-mail and rejects a pair already stored at another index. It then adds a new entry or
 * overwrites the edited one, saves the store and closes with OK.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using PhotoFinaleCore;

	/// <summary>
	/// Adds a contact to the address book, or edits the one at an index of the store. The entry is
	/// saved to the store on OK; the caller only updates its list.
	/// </summary>
	public class AddressBookEntry : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameText;
		private System.Windows.Forms.Label emailLabel;
		private System.Windows.Forms.TextBox emailText;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		/// <summary>
		/// -1 adds a new entry.
		/// </summary>
		private int index = -1;

		public AddressBookEntry()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the plain constructor so the controls exist before their texts are filled.
		/// index is the entry's position in the store.
		/// </summary>
		public AddressBookEntry(int index, string name, string email) : this()
		{
			this.index = index;
			nameText.Text = name;
			emailText.Text = email;
			this.Text = "Edit Contact";
		}

		/// <summary>
		/// The contact's name (hides Control.Name).
		/// </summary>
		public new string Name
		{
			// Trimmed, so a name made only of spaces counts as empty. The designer writes
			// base.Name because this property hides Control.Name and has no setter.
			get { return nameText.Text.Trim(); }
		}

		public string EMail
		{
			get { return emailText.Text.Trim(); }
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameText = new System.Windows.Forms.TextBox();
			this.emailLabel = new System.Windows.Forms.Label();
			this.emailText = new System.Windows.Forms.TextBox();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel.BackColor = System.Drawing.Color.Transparent;
			this.nameLabel.Location = new System.Drawing.Point(16, 16);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(96, 20);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "&Name:";
			// 
			// nameText
			// 
			this.nameText.Location = new System.Drawing.Point(112, 14);
			this.nameText.Name = "nameText";
			this.nameText.Size = new System.Drawing.Size(232, 20);
			this.nameText.TabIndex = 1;
			this.nameText.Text = "";
			// 
			// emailLabel
			// 
			this.emailLabel.BackColor = System.Drawing.Color.Transparent;
			this.emailLabel.Location = new System.Drawing.Point(16, 46);
			this.emailLabel.Name = "emailLabel";
			this.emailLabel.Size = new System.Drawing.Size(96, 20);
			this.emailLabel.TabIndex = 2;
			this.emailLabel.Text = "&E-mail address:";
			// 
			// emailText
			// 
			this.emailText.Location = new System.Drawing.Point(112, 44);
			this.emailText.Name = "emailText";
			this.emailText.Size = new System.Drawing.Size(232, 20);
			this.emailText.TabIndex = 3;
			this.emailText.Text = "";
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.Location = new System.Drawing.Point(188, 80);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 4;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.BackColor = System.Drawing.SystemColors.Control;
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(269, 80);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 24);
			this.cancel.TabIndex = 5;
			this.cancel.Text = "Cancel";
			// 
			// AddressBookEntry
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(360, 116);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.emailText);
			this.Controls.Add(this.emailLabel);
			this.Controls.Add(this.nameText);
			this.Controls.Add(this.nameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "AddressBookEntry";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Contact";
			this.ResumeLayout(false);
		}
		#endregion

		private void ok_Click(object sender, System.EventArgs e)
		{
			if (Name.Length == 0)
			{
				MessageBox.Show(this, "Please enter a name.", this.Text);
				nameText.Focus();
				return;
			}
			if (!Utility.IsValidEMail(EMail))
			{
				MessageBox.Show(this, "Please enter a valid e-mail address, for example name@example.com.", this.Text);
				emailText.Focus();
				return;
			}

			AddressBookStore store = new AddressBookStore();
			// A negative result means no entry matches. Editing entry 3 without changes finds 3
			// itself, which is not a duplicate; finding 3 while adding (index -1) is a duplicate.
			int existing = store.Find(Name, EMail);
			if (existing >= 0 && existing != index)
			{
				MessageBox.Show(this, Name + " <" + EMail + "> is already in your address book.", this.Text);
				return;
			}
			if (index < 0)
			{
				store.Add(Name, EMail);
			}
			else if (existing != index)
			{
				// Only reached with existing negative, so the entry is overwritten only when the
				// new pair is in no other entry. An unchanged pair skips this write, and the store
				// is simply saved again.
				store.Set(index, Name, EMail);
			}
			store.Save();
			// The OK button has no DialogResult of its own, so the form stays open after a failed
			// check and closes only here.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
