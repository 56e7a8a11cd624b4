/*
 * Shows a modal dialog that asks for a new folder name and works out the renamed full path, but
 * leaves the actual rename to the caller. OK_Click cleans the typed name, splices it into the
 * original path in place of the old name, then checks the result for emptiness, length against
 * Utility.MAX_PATH, an existing file or folder, and write access. The caller should read
 * NewNameSelected and NewPathSelected only after an OK result. A failed check shows a message and
 * keeps the dialog open, while an unchanged name or a failed probe closes it as Cancel.
 */
namespace PhotoFinale
{
    using PhotoFinaleCore;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    public class RenameFolder : Form
    {
        private Button OK;
        private Button Cancel;
        private string originalPath;
        /// <summary>
        /// Both public results are assigned before the validation runs, so they hold values even
        /// when the dialog then closes as Cancel or stays open.
        /// </summary>
        public string NewNameSelected;
        public string NewPathSelected;
        private TextBox oldName;
        private Label label1;
        private Label label2;
        private TextBox newName;

        /// <summary>
        /// The new name starts as a copy of the current name and is selected, so typing replaces
        /// it.
        /// </summary>
        public RenameFolder(string originalPath)
        {
            this.InitializeComponent();
            this.originalPath = originalPath;
            this.oldName.Text = Utility.GetDirectoryNameWithoutPath(originalPath);
            this.newName.Text = Utility.GetDirectoryNameWithoutPath(originalPath);
            this.newName.Focus();
            this.newName.SelectAll();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter run OK_Click, and CancelButton makes Escape act like the Cancel
        /// button, which closes with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(PhotoFinale.RenameFolder));
            this.OK = new Button();
            this.Cancel = new Button();
            this.oldName = new TextBox();
            this.newName = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            base.SuspendLayout();
            this.OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OK.BackColor = SystemColors.Control;
            this.OK.Location = new Point(220, 0x31);
            this.OK.Name = "OK";
            this.OK.Size = new Size(0x48, 0x17);
            this.OK.TabIndex = 1;
            this.OK.Text = "OK";
            this.OK.Click += new EventHandler(this.OK_Click);
            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.BackColor = SystemColors.Control;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(0xdd, 0x51);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(0x48, 0x17);
            this.Cancel.TabIndex = 2;
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            this.oldName.Location = new Point(13, 30);
            this.oldName.Name = "oldName";
            this.oldName.ReadOnly = true;
            this.oldName.Size = new Size(0xb6, 20);
            this.oldName.TabIndex = 3;
            this.oldName.Text = "textBox1";
            this.newName.Location = new Point(13, 0x53);
            this.newName.MaxLength = 0x103;
            this.newName.Name = "newName";
            this.newName.Size = new Size(0xb9, 20);
            this.newName.TabIndex = 0;
            this.newName.Text = "";
            this.label1.Location = new Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 13);
            this.label1.TabIndex = 0x1d;
            this.label1.Text = "Current name:";
            this.label2.Location = new Point(13, 0x42);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "New name:";
            base.AcceptButton = this.OK;
            base.AutoScale = false;
            this.BackColor = Color.FromArgb(0xd6, 220, 180);
            base.CancelButton = this.Cancel;
            base.ClientSize = new Size(0x130, 0x74);
            base.Controls.AddRange(new Control[] { this.label2, this.label1, this.newName, this.oldName, this.OK, this.Cancel });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "RenameFolder";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rename Folder";
            base.ResumeLayout(false);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // The Cancel button's DialogResult is already Cancel, so the result seen by the caller
            // is Cancel.
            base.Close();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // This compares the raw text before cleaning, so an untouched name closes at once
            // without any checks.
            if (this.newName.Text == this.oldName.Text)
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
                return;
            }
            // Cleaning runs before the checks below, so a name made only of invalid characters or
            // dots ends up empty and is rejected.
            this.newName.Text = Utility.RemoveInvalidFilenameCharacters(this.newName.Text);
            // Dots are stripped, not just invalid characters, so "a.b" becomes "ab".
            this.newName.Text = this.newName.Text.Replace(".", "");
            // Use the last occurrence of the old name, so a parent folder with the same name (e.g.
            // "C:\a\a" renamed to "b" gives "C:\a\b") is left untouched.
            int index = (this.oldName.Text.Length > 0) ? this.originalPath.LastIndexOf(this.oldName.Text) : -1;
            if (index >= 0)
            {
                // For example, "C:\photos\trip" with old name "trip" and new name "tour" gives
                // index 10, and "C:\photos\" + "tour" + "" yields "C:\photos\tour".
                this.NewPathSelected = this.originalPath.Substring(0, index) + this.newName.Text + this.originalPath.Substring(index + this.oldName.Text.Length);
            }
            else
            {
                // Fallback when the old name is not found in the path; this replaces every
                // occurrence, not just the final one.
                this.NewPathSelected = this.originalPath.Replace(this.oldName.Text, this.newName.Text);
            }
            this.NewNameSelected = this.newName.Text;
            // An unchanged name closes as Cancel, so the caller never renames a folder onto
            // itself.
            if (this.NewNameSelected == this.oldName.Text)
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
            }
            else if (this.NewNameSelected.Length < 1)
            {
                MessageBox.Show("Please enter a name for the new folder.", "Rename Folder");
            }
            else if (this.NewPathSelected.Length > Utility.MAX_PATH)
            {
                // Only the full path length is limited here; the per-name limit comes from the
                // text box MaxLength.
                MessageBox.Show("The new folder name provided has " + this.NewPathSelected.Length.ToString() + " characters which exceeds the system limit.  The entire name (with path) can be no longer than " + Utility.MAX_PATH + " characters.", "Cannot Rename Folder");
            }
            else if (File.Exists(this.NewPathSelected) || Directory.Exists(this.NewPathSelected))
            {
                MessageBox.Show("The folder '" + this.NewPathSelected + "' already exists.", "Cannot Rename Folder");
            }
            else
            {
                try
                {
                    // Creating and then deleting the target probes write access before the caller
                    // performs the real rename; nothing is left on disk on success.
                    Directory.CreateDirectory(this.NewPathSelected);
                    Directory.Delete(this.NewPathSelected);
                }
                catch (UnauthorizedAccessException)
                {
                    // Any access denial is reported as read-only, and the dialog closes as Cancel
                    // instead of letting the user try another name.
                    MessageBox.Show("The folder " + this.oldName.Text + " cannot be renamed because it is marked as 'Read-Only'.", Application.ProductName);
                    base.DialogResult = DialogResult.Cancel;
                    base.Close();
                    return;
                }
                catch (Exception exception)
                {
                    MessageBox.Show("An error occurred while renaming the folder.  " + exception.Message, Application.ProductName);
                    base.DialogResult = DialogResult.Cancel;
                    base.Close();
                    return;
                }
                // OK is set only after every check and the probe have passed.
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }
    }
}
