/*
 * Static help dialog with one label. OK is both the accept and the cancel button, so Enter, Escape
 * and the button all close it with DialogResult OK.
 */
namespace PhotoFinale
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Explains where the card verification code is found, for the payment page of Buy Prints.
	/// </summary>
	public class Ccv : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label message;
		private System.Windows.Forms.Button ok;

		public Ccv()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.message = new System.Windows.Forms.Label();
			this.ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// message
			// 
			this.message.BackColor = System.Drawing.Color.Transparent;
			this.message.Location = new System.Drawing.Point(16, 16);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(344, 120);
			this.message.TabIndex = 0;
			this.message.Text = "The card verification code (CCV) is a security number printed on your credit card, but not embossed on it.\r\n\r\nVisa, MasterCard and Discover: the last 3 digits printed on the signature strip on the back of the card.\r\n\r\nAmerican Express: the 4 digits printed above the card number on the front of the card.";
			// 
			// ok
			// 
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(285, 148);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 24);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			// 
			// Ccv
			// 
			this.AcceptButton = this.ok;
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(376, 184);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.message);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Ccv";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Card Verification Code";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
