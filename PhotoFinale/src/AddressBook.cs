/*
 * Runs a modal dialog for picking e-mail recipients: the constructor fills the left list from a
 * fresh AddressBookStore, the user copies rows into the right list with the arrow buttons or a
 * double-click, and OK copies the right list into two parallel arrays exposed by RecipientNames
 * and RecipientAddresses. Removing and editing addresses each build their own AddressBookStore and
 * match entries by the displayed name and address text, so both list columns must stay in name,
 * address order. The recipient arrays stay null until OK is clicked, so callers should read them
 * only after an OK result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PhotoFinaleCore;

namespace PhotoFinale {
public class AddressBook : System.Windows.Forms.Form {
  private System.Windows.Forms.Button OK;
  private System.Windows.Forms.Button cancel;
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.Label label2;
  private System.Windows.Forms.Button newAddress;
  private System.Windows.Forms.Button removeAddress;
  private System.Windows.Forms.Button addRecipient;
  private System.Windows.Forms.Button removeRecipient;
  private System.Windows.Forms.ListView addressList;
  private System.Windows.Forms.ListView recipientList;
  private System.Windows.Forms.ColumnHeader Name2;
  private System.Windows.Forms.ColumnHeader Address2;
  private System.Windows.Forms.ColumnHeader Name3;
  private System.Windows.Forms.ColumnHeader EMail3;
  private System.Windows.Forms.Button edit;

 /// <summary>
 /// Set only by OK_Click and index-parallel with recipientNames: entry i of each comes from the
 /// same recipient row.
 /// </summary>
 private string[] recipientAddresses;
 private string[] recipientNames;

  public AddressBook() {
    //
    // Required for Windows Form Designer support
    //
    InitializeComponent();
    AddressBookStore addressStore = new AddressBookStore();
    // Each row holds the name in column 0 and the e-mail in column 1; removal and edit read them
    // back in that order to find the store entry.
    for (int i=0; i < addressStore.Items.Count; i++) {
      Address rec = (Address) addressStore.Items.GetByIndex(i);
      string[] subitems = new string[2];
      subitems[0] = rec.Name;
      subitems[1] = rec.EMail;
      ListViewItem li1 = new ListViewItem(subitems);
      addressList.Items.Add(li1);
    }
    // Preselects the first row so Edit, Remove and >> have a target when the dialog opens; with an
    // empty book nothing is selected and those handlers return early.
    if (addressList.Items.Count > 0) {
      addressList.Items[0].Selected = true;
    }
  }
  private void HelpRequested_Click(object sender,
                                   HelpEventArgs hlpevent) {
    THelp.ShowTopic("E-Mail");
  }
  public string[] RecipientAddresses {
    get { return recipientAddresses; }
  }
  public string[] RecipientNames {
    get { return recipientNames; }
  }
  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing ) {
    base.Dispose( disposing );
  }
  #region Windows Form Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent() {
    OK = new System.Windows.Forms.Button();
    cancel = new System.Windows.Forms.Button();
    addressList = new System.Windows.Forms.ListView();
    Name3 = new System.Windows.Forms.ColumnHeader();
    EMail3 = new System.Windows.Forms.ColumnHeader();
    newAddress = new System.Windows.Forms.Button();
    removeAddress = new System.Windows.Forms.Button();
    addRecipient = new System.Windows.Forms.Button();
    removeRecipient = new System.Windows.Forms.Button();
    recipientList = new System.Windows.Forms.ListView();
    Name2 = new System.Windows.Forms.ColumnHeader();
    Address2 = new System.Windows.Forms.ColumnHeader();
    label1 = new System.Windows.Forms.Label();
    label2 = new System.Windows.Forms.Label();
    edit = new System.Windows.Forms.Button();
    SuspendLayout();
    //
    // OK
    //
    OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    OK.BackColor = System.Drawing.SystemColors.Control;
    OK.DialogResult = System.Windows.Forms.DialogResult.OK;
    OK.Location = new System.Drawing.Point(337, 258);
    OK.Name = "OK";
    OK.TabIndex = 9;
    OK.Text = "OK";
    OK.Click += new System.EventHandler(this.OK_Click);
    //
    // cancel
    //
    cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    cancel.BackColor = System.Drawing.SystemColors.Control;
    cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    cancel.Location = new System.Drawing.Point(425, 258);
    cancel.Name = "cancel";
    cancel.TabIndex = 10;
    cancel.Text = "Cancel";
    cancel.Click += new System.EventHandler(this.cancel_Click);
    //
    // addressList
    //
    addressList.AllowColumnReorder = true;
    addressList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                            Name3,
                                                                            EMail3});
    addressList.FullRowSelect = true;
    addressList.HideSelection = false;
    addressList.LabelWrap = false;
    addressList.Location = new System.Drawing.Point(16, 35);
    addressList.Name = "addressList";
    addressList.Size = new System.Drawing.Size(202, 184);
    addressList.Sorting = System.Windows.Forms.SortOrder.Ascending;
    addressList.TabIndex = 1;
    addressList.View = System.Windows.Forms.View.Details;
    addressList.DoubleClick += new System.EventHandler(this.addressList_DoubleClick);
    addressList.SelectedIndexChanged += new System.EventHandler(this.addressList_SelectedIndexChanged);
    //
    // Name3
    //
    Name3.Text = "Name";
    Name3.Width = 100;
    //
    // EMail3
    //
    EMail3.Text = "Address";
    EMail3.Width = 240;
    //
    // newAddress
    //
    newAddress.BackColor = System.Drawing.SystemColors.Control;
    newAddress.Location = new System.Drawing.Point(17, 229);
    newAddress.Name = "newAddress";
    newAddress.Size = new System.Drawing.Size(149, 23);
    newAddress.TabIndex = 6;
    newAddress.Text = "New Address...";
    newAddress.Click += new System.EventHandler(this.newAddress_Click);
    //
    // removeAddress
    //
    removeAddress.BackColor = System.Drawing.SystemColors.Control;
    removeAddress.Location = new System.Drawing.Point(96, 260);
    removeAddress.Name = "removeAddress";
    removeAddress.Size = new System.Drawing.Size(70, 23);
    removeAddress.TabIndex = 8;
    removeAddress.Text = "Remove";
    removeAddress.Click += new System.EventHandler(this.removeAddress_Click);
    //
    // addRecipient
    //
    addRecipient.BackColor = System.Drawing.SystemColors.Control;
    addRecipient.Location = new System.Drawing.Point(233, 103);
    addRecipient.Name = "addRecipient";
    addRecipient.Size = new System.Drawing.Size(50, 23);
    addRecipient.TabIndex = 2;
    addRecipient.Text = ">>";
    addRecipient.Click += new System.EventHandler(this.addRecipient_Click);
    //
    // removeRecipient
    //
    removeRecipient.BackColor = System.Drawing.SystemColors.Control;
    removeRecipient.Location = new System.Drawing.Point(234, 136);
    removeRecipient.Name = "removeRecipient";
    removeRecipient.Size = new System.Drawing.Size(49, 23);
    removeRecipient.TabIndex = 3;
    removeRecipient.Text = "<<";
    removeRecipient.Click += new System.EventHandler(this.removeRecipient_Click);
    //
    // recipientList
    //
    recipientList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                              Name2,
                                                                              Address2});
    recipientList.FullRowSelect = true;
    recipientList.HideSelection = false;
    recipientList.Location = new System.Drawing.Point(298, 35);
    recipientList.Name = "recipientList";
    recipientList.Size = new System.Drawing.Size(201, 184);
    recipientList.Sorting = System.Windows.Forms.SortOrder.Ascending;
    recipientList.TabIndex = 5;
    recipientList.View = System.Windows.Forms.View.Details;
    //
    // Name2
    //
    Name2.Text = "Name";
    Name2.Width = 100;
    //
    // Address2
    //
    Address2.Text = "Address";
    Address2.Width = 240;
    //
    // label1
    //
    label1.Location = new System.Drawing.Point(300, 17);
    label1.Name = "label1";
    label1.Size = new System.Drawing.Size(119, 17);
    label1.TabIndex = 4;
    label1.Text = "Send this e-mail to:";
    //
    // label2
    //
    label2.Location = new System.Drawing.Point(18, 17);
    label2.Name = "label2";
    label2.Size = new System.Drawing.Size(128, 16);
    label2.TabIndex = 0;
    label2.Text = "Address book:";
    //
    // edit
    //
    edit.BackColor = System.Drawing.SystemColors.Control;
    edit.Location = new System.Drawing.Point(17, 260);
    edit.Name = "edit";
    edit.Size = new System.Drawing.Size(70, 23);
    edit.TabIndex = 7;
    edit.Text = "Edit...";
    edit.Click += new System.EventHandler(this.edit_Click);
    //
    // AddressBook
    //
    AcceptButton = OK;
    AutoScale = false;
    AutoScaleBaseSize = new System.Drawing.Size(6, 15);
    BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(220)), ((System.Byte)(180)));
    CancelButton = cancel;
    ClientSize = new System.Drawing.Size(518, 297);
    ControlBox = false;
    Controls.Add(edit);
    Controls.Add(label2);
    Controls.Add(label1);
    Controls.Add(recipientList);
    Controls.Add(removeRecipient);
    Controls.Add(addRecipient);
    Controls.Add(removeAddress);
    Controls.Add(newAddress);
    Controls.Add(addressList);
    Controls.Add(cancel);
    Controls.Add(OK);
    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    HelpButton = true;
    HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
    MaximizeBox = false;
    MinimizeBox = false;
    Name = "AddressBook";
    ShowInTaskbar = false;
    SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
    StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    Text = "Select E-Mail Recipients";
    ResumeLayout(false);
  }
  #endregion
  private void removeAddress_Click(object sender,
                                   System.EventArgs e) {
    if (addressList.SelectedIndices.Count == 0) {
    	return;
    }

    // Only a multi-row removal asks for confirmation; a single selected row is removed without a
    // prompt.
    if (addressList.SelectedIndices.Count > 1) {
      DialogResult result = MessageBox.Show(
        "Are you sure you want to remove " +
        addressList.SelectedIndices.Count.ToString() +
        " addresses from the address book?",
        "Remove Addresses",
        MessageBoxButtons.YesNo);
      if(result!=DialogResult.Yes) {
        return;
      }
    }

    AddressBookStore addressStore = new AddressBookStore();
    ListViewItem li;
    // Always takes SelectedItems[0] because each removal shrinks the selection; stepping an index
    // forward would skip rows. The store is saved once, after every match has been removed.
    while (addressList.SelectedIndices.Count > 0) {
      li = addressList.SelectedItems[0];
      addressStore.Remove(li.SubItems[0].Text, li.SubItems[1].Text);
      addressList.Items.Remove(li);
    }
    addressStore.Save();
  }
  private void addressList_DoubleClick(object sender, System.EventArgs e)
  {
    AddSelectedRecipients();
  }
  private void newAddress_Click(object sender,
                                System.EventArgs e) {
    // Only the list view is updated here; this handler neither changes nor saves the store.
    AddressBookEntry addressEntry = new AddressBookEntry();
    DialogResult result;
    result = addressEntry.ShowDialog(this);
    if (result == DialogResult.OK) {
      string[] subitems = new string[2];
      subitems[0] = addressEntry.Name;
      subitems[1] = addressEntry.EMail;
      ListViewItem li = new ListViewItem(subitems);
      addressList.Items.Add(li);
    }
  }
  private void addRecipient_Click(object sender,
                                  System.EventArgs e) {
    AddSelectedRecipients();
  }
  private void removeRecipient_Click(object sender,
                                     System.EventArgs e) {
    // Uses the same shrinking-selection loop as address removal.
    while (recipientList.SelectedIndices.Count > 0) {
      ListViewItem li = recipientList.SelectedItems[0];
      recipientList.Items.Remove(li);
    }
  }
  private void AddSelectedRecipients() {
    if (addressList.SelectedIndices.Count == 0) {
    	return;
    }

    // A WinForms ListViewItem can belong to only one list, so a new item is built from each row's
    // text. Duplicates are not checked, so adding an address twice gives two recipient rows. Each
    // added row is selected, so << can undo the add directly.
    for (int i=0; i < addressList.SelectedIndices.Count; i++) {
      ListViewItem li = addressList.SelectedItems[i];
      string[] subitems = new string[2];
      subitems[0] = li.SubItems[0].Text;
      subitems[1] = li.SubItems[1].Text;
      li = new ListViewItem(subitems);
      recipientList.Items.Add(li);
      recipientList.Items[recipientList.Items.IndexOf(li)].Selected = true;
    }
  }
  private void edit_Click(object sender, System.EventArgs e) {
    if (addressList.SelectedIndices.Count == 0) {
      return;
    }

    AddressBookStore addressStore = new AddressBookStore();
    ListViewItem li = addressList.SelectedItems[0];
    // A negative index means no stored entry has this exact name and address; the edit is then
    // dropped without any message.
    int index = addressStore.Find(li.SubItems[0].Text,
    li.SubItems[1].Text);
    if (index < 0) {
    	return;
    }
    PhotoFinale.AddressBookEntry addressEntry =
   	new PhotoFinale.AddressBookEntry(index,
    li.SubItems[0].Text, li.SubItems[1].Text);
    DialogResult result;
    result = addressEntry.ShowDialog(this);
    if (result == DialogResult.OK) {
      string[] subitems = new string[2];
      subitems[0] = addressEntry.Name;
      subitems[1] = addressEntry.EMail;
      // The row is replaced rather than edited in place, so the sorted list places it by its new
      // name; it is then reselected and focus returns to Edit.
      addressList.Items.Remove(li);
      li = new ListViewItem(subitems);
      addressList.Items.Add(li);
      addressList.Items[addressList.Items.IndexOf(li)].Selected = true;
      edit.Focus();
    }
  }
  private void addressList_SelectedIndexChanged
    (object sender, System.EventArgs e) {
    if (addressList.SelectedIndices.Count == 0) {
      edit.Enabled = false;
      removeAddress.Enabled = false;
    }
    else {
      edit.Enabled = true;
      removeAddress.Enabled = true;
    }
  }
  private void OK_Click(object sender, System.EventArgs e)
  {
    // With zero recipients both arrays are empty rather than null. Their order follows the
    // recipient list's sorted display order.
    int n = recipientList.Items.Count;
    recipientAddresses = new string[n];
    recipientNames = new string[n];
    for (int i = 0; i < n; i++) {
      ListViewItem li = recipientList.Items[i];
      recipientNames[i] = li.SubItems[0].Text;
      recipientAddresses[i] = li.SubItems[1].Text;
    }
    DialogResult = DialogResult.OK;
    Close();
  }
  private void cancel_Click(object sender, System.EventArgs e)
  {
    // Cancel leaves the recipient arrays unchanged, so they stay null unless an earlier OK filled
    // them.
    DialogResult = DialogResult.Cancel;
    Close();
  }
}

} // namespace PhotoFinale
