/*
 * Main-window event handlers for painting, resizing, menus, command progress, drag and drop,
 * keyboard deletes, print ordering, printing, thumbnail sorting, camera download and the idle-time
 * update check. Dropped files arrive as the WinForms FileDrop string array and are copied or moved
 * on disk into the target photo folder, or added to a web page, and the status bar reports the
 * result. Long commands report through three handlers that share the commandProgressDialog field,
 * so a begin call must come before progress or end calls. The constructorComplete and
 * startupComplete flags gate UI scaling and the one-time background update check.
 */
namespace PhotoFinale
{
  using System;
  using System.IO;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Threading;
  using System.Windows.Forms;
  using Normero.XML;
  using POLYIMAGE2Lib;
  using PhotoFinaleCore;
  using MediaPlayer;

  public partial class MainForm: System.Windows.Forms.Form, IMessageFilter
  {
    /// <summary>
    /// Scales the UI before computing viewer sizes on every paint, so the viewer layout follows the
    /// current scale before the base paint runs.
    /// </summary>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
    {
      this.ScaleUserInterface();
      SetViewerDimensions();
      base.OnPaint(pe);
    }

    /// <summary>
    /// Scaling waits until the constructor has finished, but viewer dimensions are recomputed on
    /// every size change, including those during construction.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      if (constructorComplete) this.ScaleUserInterface();
      SetViewerDimensions();
    }


    //* AddPhotos *************************************************
    //
    // Put up the dialog to let the user pick photos to add, and then
    // call the code "AddPhotos()" that actually adds them
    //
    //* AddPhotos *************************************************
    private void addPhotos_Click(object sender, System.EventArgs e)
    {
      this.AddPhotos();
    }

    private void verticalSplitter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
    {
      SetViewerDimensions();
    }

    private void horizontalSplitter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
    {
      SetViewerDimensions();
    }

    private void helpMenu_About_Click(object sender, System.EventArgs e)
    {
      About d = new About();
      d.ShowDialog(this);
    }

    private void helpMenu_Contents_Click(object sender, EventArgs e)
    {
      THelp.ShowContents();
    }

    private void helpMenu_Index_Click(object sender, EventArgs e)
    {
      THelp.ShowIndex();
    }

    private void helpMenu_Tutorial_Click(object sender, EventArgs e)
    {
      THelp.ShowTutorials();
    }

    private void helpMenu_Search_Click(object sender, EventArgs e)
    {
      THelp.ShowSearch();
    }

    private void fileMenu_Exit_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    //* CommandNotAvailableEventHandler ***************************
    //
    // Called by commands like AddCommand when a feature is invoked
    // that is not available in the current.  This event handler
    // displays text on the screen that informs the user and
    // tries to sell on the value of the upgrade product.
    //
    //* CommandNotAvailableEventHandler ***************************
    private void CommandNotAvailableEventHandler(BaseCommand command, bool IsExpired)
    {
      // The IsExpired flag only chooses the lead sentence; both messages name the unavailable
      // command through its DisplayName.
      string text;
      if (!IsExpired)
      {
        text = "Features marked with a star (*) are available in a Photo Finale upgrade.\r\n\r\nBy upgrading Photo Finale you will get access to \"" + command.DisplayName + "\" and many more powerful and easy to use features.";
      }
      else
      {
        text = "This trial version of Photo Finale has expired.\r\n\r\nBy upgrading Photo Finale you will get access to \"" + command.DisplayName + "\" and many more powerful and easy to use features.";

      }

      // When the user confirms with OK, the dialog's Url is handed to xdg-open, which opens it
      // with the desktop's default handler.
      UpgradeNotify d = new UpgradeNotify(text,PhotoSystem.UpgradeUrl,PhotoSystem.LearnMoreUrl,false);
      if (DialogResult.OK == d.ShowDialog())
      {
        System.Diagnostics.Process process = System.Diagnostics.Process.Start("xdg-open", d.Url);
      }
    }


    //* CommandBeginEventHandler **********************************
    //
    // Called by  AddCommand and other commands to display progress.
    //
    //* CommandBeginEventHandler **********************************
    private void CommandBeginEventHandler(string commandName, bool DisplaysProgress)
    {
      // Creates the dialog that the progress and end handlers later use through the same field.
      // DoEvents lets it paint before the command's work goes on, since that work blocks the
      // message loop.
      commandProgressDialog = new ProgressCommandDialog(commandName,DisplaysProgress);
      commandProgressDialog.Show();
      System.Windows.Forms.Application.DoEvents();


    }

    //* CommandProgressEventHandler *******************************
    //
    // Called by  AddCommand and other commands to update progress.
    //
    //* CommandProgressEventHandler *******************************
    private void CommandProgressEventHandler(float progress)
    {
      // Call the ProgressDialog to update the progress
      commandProgressDialog.Progress = progress;
      // Pumps pending messages so the new progress value is drawn while the command is still
      // running.
      System.Windows.Forms.Application.DoEvents();
    }

    //* CommandEndEventHandler ************************************
    //
    // Called by AddCommand and other commands to end display progress.
    //
    //* CommandEndEventHandler ************************************
    private void CommandEndEventHandler()
    {
      // Closes the dialog that CommandBeginEventHandler created; a command that never began would
      // leave this field null or pointing at an older dialog.
      commandProgressDialog.Close();
    }

    private void menuPhotoProperties_Click(object sender, System.EventArgs e)
    {
      ShowViewerProperties();
    }

    private void webPageListBoxContextMenu_Popup(object sender, System.EventArgs e)
    {
      if (this.webPageListBox.Items.Count > 0)
      {
        int count = webPageListBox.SelectedItems.Count;
      }
    }

    #region Drag and Drop
    // *****************************************************************
    // DRAG and DROP
    // *****************************************************************

    private void photoFolderListBox_DragDrop(object sender, DragEventArgs e)
    {
      // Mono reports no keys with a drop, so a held Ctrl key (copy) is read from the keyboard.
      if (e.KeyState == 0 && (ModifierKeys & Keys.Control) != 0)
        e = new DragEventArgs(e.Data, 8, e.X, e.Y, e.AllowedEffect, e.Effect);
      // Only drops that carry file paths are handled; any other data format is ignored.
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        // Find out how many files are being Drag / Dropped
        int count = ((string[]) e.Data.GetData(DataFormats.FileDrop)).Length;

        // Find out where in the Photo Folders list the user
        // Drag / Dropped the files.
        Point point = photoFolderListBox.PointToClient(new Point(e.X, e.Y));
           
        // A drop onto a folder item sends the files into that folder, while a drop on empty space
        // adds dropped directories as folders and puts loose files into a newly created folder.
        ListViewItem li = photoFolderListBox.GetItemAt(point.X, point.Y);
        if (li != null)
        {
          FilesDroppedOnFolderListItem(count,li,e);
        }	
        else
        {
          FilesDroppedOnFolderListEmptyArea(count, e);
        }

        // After the drop, the selected folder is re-synced with its disk contents so that
        // thumbnails show files that were moved in or out.
        if ((photoFolderListBox.SelectedIndices.Count > 0))
        {
          ListViewItem item = photoFolderListBox.SelectedItems[0];
          PhotoFolder folder = (PhotoFolder) photoFolderListBox.GetUserData(item);
          folder.Sync(folder.Path);
          this.thumbPanel.InvalidateDisplay();
          
          // If the photo in the viewer was moved out of the selected folder, the viewer is cleared
          // rather than left showing a photo the folder no longer holds.
          if (!folder.Contains(this.viewerPhotoInfo))
          {
            this.SetViewerPhoto((PhotoInfo)null,true,false);
          }
        }

      }
    }

    /// <summary>
    /// Copies or moves every dropped file into the folder behind the list item.
    /// DragEventArgs.KeyState 8 is the Ctrl bit and means copy, 0 means move, and any other key
    /// combination drops nothing.
    /// </summary>
    private void FilesDroppedOnFolderListItem(int count, ListViewItem li, DragEventArgs e)
    {
        string operation;
        if (e.KeyState == 8)
        {
          operation = "Copying";
        }
        else if (e.KeyState == 0)
        {
          operation = "Moving";
        }
        else
        {
          return;
        }

        PhotoFolder folder = (PhotoFolder) this.photoFolderListBox.GetUserData(li);
        string path = folder.Path;
        
        // The folder record can outlive its directory on disk, so the directory is checked before
        // any file is touched.
        if (!Directory.Exists(path))
        {
          MessageBox.Show(this, "Error - Directory does not exist: " + path , Application.ProductName);
          return;
        }

        string s;
        // The plural suffix is chosen from the count: 1 gives "photo" and 3 gives "photos" in the
        // status text.
        if (count == 1)
        {
          s = "";
        }
        else
        {
          s = "s";
        }

        this.statusBar.Text = operation + " " + count.ToString() + " photo" + s + " to " + path;

        // Get the list of files being copied and 
        // Drag / Dropped.
        string[] fileNames = (string[]) e.Data.GetData(DataFormats.FileDrop);

        string s1;
        string s2;
        DialogResult result;

        // Each target name is the folder path joined to the dropped file's bare name, so files
        // from different source folders with the same name land on the same target.
        for(int i=0; i<fileNames.Length; i++)
        {
          s1 = fileNames[i];
          //	Get the file name
          s2 = path + @"\" + Path.GetFileName(s1);
          // A photo dropped onto the folder it already lives in stays where it is.
          if (string.Compare(Path.GetFullPath(s1), Path.GetFullPath(s2), true) == 0)
          {
            continue;
          }
          // An existing target is deleted only after a Yes answer, and copy then still passes
          // overwrite true.
          if (File.Exists(s2))
          {
            // Check if File Already Exists and Over write it
            result = MessageBox.Show("The folder you are placing the photo into already has a file called " + Path.GetFileName(s1) + ".  Are you sure you want to overwrite this file?",
              Application.ProductName, MessageBoxButtons.YesNo);

            //If the user choose "Yes", delete the old file 
            // and copy Drag / Droped one in"
            if (result == DialogResult.No)
            {
              // A No ends the loop, so this file and all later files in the drop stay where they
              // are, while files handled earlier remain copied or moved.
              break;
            }
            else
            {
              File.Delete(s2);
            }
          }

          // KeyState is checked again here because the same value chose the status text above; 8
          // keeps the source file and 0 removes it from its old place.
          if (e.KeyState == 8)
          {
            // Copy
            File.Copy(s1,s2,true);
          }
          else if (e.KeyState == 0)
          {
            //	No key was pressed, so move the file instead
            File.Move(s1,s2);
          }
        }
    }

    /// <summary>
    /// Handles a drop on the folder list's empty area. Each dropped directory becomes its own photo
    /// folder. All loose files share one new folder that is created on the first such file, and the
    /// counts of both go into the status text.
    /// </summary>
    private void FilesDroppedOnFolderListEmptyArea(int count, DragEventArgs e)
    {
        string s4 = "";
        string s;
        ListViewItem li;
        PhotoFolder newFolder = null;
        bool bNewFolderCreated = false;
        string s3 = "";
        string s5 = "";
        string newFile = "";
        int nPhotoFoldersCreated = 0;
        int nPhotosCopied = 0;
        // Counters and the new-folder flag carry across iterations so that at most one folder is
        // created for loose files, however many are dropped.
        foreach (string s2 in (string[]) e.Data.GetData(DataFormats.FileDrop))
        {
          // Check if everything that they dragged and dropped
          // are directories.
          if (Directory.Exists(s2))
          {
            // If so, then add them all to the PhotoFolders list
              PhotoFolder folder = new PhotoFolder(s2);
              li = new ListViewItem();
              // A directory already in the archive stops the whole drop at once, so later entries
              // are skipped and the status text, list entry and selection below are not updated.
              if (PhotoArchive.ContainsPhotoFolder(folder))
              {
                MessageBox.Show("The folder \"" + folder.Path + "\" has already been added as a photo folder.", Application.ProductName);
                return;
              }

              PhotoArchive.AddPhotoFolder(folder);
              li.Text = folder.Name;
              li.ImageIndex = 0;
              photoFolderListBox.AddUserDataItem(li,folder);
              nPhotoFoldersCreated = nPhotoFoldersCreated + 1;
          }
          else
          {
            // Otherwise, if they are not directories,
            // then they must be files, so 
            // Create a new folder for these, if needed
            if (false == bNewFolderCreated)
            {
              // The archive creates and names this folder itself; it is added to the list box only
              // after the loop, once all files have been placed in it.
              newFolder = PhotoArchive.AddPhotoFolder();
              bNewFolderCreated = true;
            }

            // Copy the items they Drag / Dropped
            newFile = newFolder.Path + @"\" + Path.GetFileName(s2);
          
            // The two-argument File.Copy does not overwrite, so a name clash inside the new folder
            // raises an IOException out of this handler.
            if (e.KeyState == 8)
            {
              File.Copy(s2,newFile);
            }
            else if (e.KeyState == 0)
            {
              //	No key was pressed, so move the file instead
              File.Move(s2,newFile);
            }
            // This counter covers both copies and moves and feeds the photo count in the status
            // text.
            nPhotosCopied = nPhotosCopied + 1;
          }

        }

        // The new folder is added to the list and selected so that the user sees the dropped files
        // at once.
        if (bNewFolderCreated)
        {
          // Add the new folder to the listbox
          li = new ListViewItem();
          li.Text = newFolder.Name;
          li.ImageIndex = 0;
          photoFolderListBox.AddUserDataItem(li,newFolder);

          // The list is searched by the folder object, since the index at which AddUserDataItem
          // placed the item is not returned.
          int listIndex = photoFolderListBox.IndexOfUserData(newFolder);
          this.photoFolderListBox.Items[listIndex].Selected = true;
        }

        if (nPhotoFoldersCreated > 0)
        {
          if (nPhotoFoldersCreated == 1)
          {
            s = "";
          }
          else
          {
            s = "s";
          }
          s4 = "Added " + nPhotoFoldersCreated.ToString() + " new photo folder" + s + ".  ";
        }

        if (nPhotosCopied > 0)
        {
          if (nPhotosCopied == 1)
          {
            s = "";
          }
          else
          {
            s = "s";
          }
          // Names the target path of the last file placed. For example, 2 folders and 1 photo give
          // "Added 2 new photo folders." followed by "1 photo to" and that path.
          s5 = s3 + " " + nPhotosCopied.ToString() + " photo" + s + " to " + newFile + ".  ";
        }

        // The status text and the current folder refresh happen only when the drop changed
        // something.
        if ((nPhotosCopied > 0) || (nPhotoFoldersCreated > 0))
        {
          this.statusBar.Text = s4 + s5;
          this.RefreshCurrentPhotoFolder();
        }
    }

    /// <summary>
    /// Dropped data goes through the same path as paste, so both share one set of rules.
    /// </summary>
    private void viewer_DragDrop(object sender, DragEventArgs e)
    {
      this.ViewerPasteOrDrop(e.Data);
    }

    /// <summary>
    /// Adds dropped files to the web page under the drop point, or to a new web page if the user
    /// agrees. Every failure is logged and not shown to the user.
    /// </summary>
    private void webPageListBox_DragDrop(object sender, DragEventArgs e)
    {
      try
      {
        bool bNewWebPageCreated = false;
        // Only file drops can become web photos; other formats end the handler quietly.
        if (!(e.Data.GetDataPresent(DataFormats.FileDrop)))
        {
          return;
        }

        CreateWebPageCommand cmd = new CreateWebPageCommand();
        // If creating web pages is not available in the current edition, the drop is ignored.
        if (!cmd.IsAvailable())
        {
          return;
        }

        // Find out where in the Web Folders list the user
        // Drag / Dropped the files.
        Point point = this.webPageListBox.PointToClient(new Point(e.X, e.Y));
        ListViewItem li = this.webPageListBox.GetItemAt(point.X, point.Y);

        PhotoAlbumWebPage webPage;
        if (null != li)
        { 
          webPage = (PhotoAlbumWebPage) webPageListBox.GetUserData(li);
        }
        else
        {
          // Ask the user if they want to create a new web 
          // page to dump the items they are dragging and
          // dropping onto.
          if (!UserWantsToCreateWebPage())
          {
            return;
          }

          string title;
          // A title is built from the drag source name when the thumbnail panel set one, for
          // example "Beach" gives "Beach Web Page". The source is then cleared so that a later new
          // page does not reuse it.
          if (thumbPanel.DragSource != "")
          {
            title = thumbPanel.DragSource + " Web Page";

            // Clear the drag source since, we probably won't 
            // get another drag in the current form and we don't
            // want bogus titles the next time they create a webpage.
            this.thumbPanel.DragSource = "";
          }
          else
          {
            title = "";
          }

          webPage = AddWebPage(title);
          bNewWebPageCreated = true;
        }

        // AddWebPage can return null, and the drop is then dropped without a message.
        if (null == webPage)
        {
          return;
        }

        
        // Get the list of files being copied and 
        // Drag / Dropped.
        string[] fileNames = (string[]) e.Data.GetData(DataFormats.FileDrop);
        for (int i=0; i<fileNames.Length; i++)
        {
          string s1 = fileNames[i];

          PhotoInfo pinfo = new PhotoInfo(s1);
          // A file already on the page is skipped, so dropping the same photo twice adds it only
          // once.
          if (!webPage.Contains(pinfo))
          {
            webPage.Add(s1);
          }
        }


        // STATUS
        int count = ((string[]) e.Data.GetData(DataFormats.FileDrop)).Length;
        // s2 is only used to display status info on how many files 
        // were copied to where.
        string s2;
        // The count covers all dropped files, including those skipped as already present on the
        // page.
        if (count == 1)
        {
          s2 = "";
        }
        else
        {
          s2 = "s";
        }

        // A newly created page opens its property editor in place of a status message, so the user
        // can fill in its details.
        if (bNewWebPageCreated)
        {
          UserCommand.EditWebPageProperties(this,webPage);
        }
        else
        {
          this.statusBar.Text = "Added " + count.ToString() + " web photo" + s2 + " to " + webPage.Name;
        }

      }
      catch( Exception ex )
      {
        Log.Exception(ex);
      }
    }

    #endregion Drag and Drop

    #region Keyboard Handlers
    // *****************************************************************
    // KEYBOARD HANDLERS
    // *****************************************************************

    private void photoFolderListBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Only the Delete key acts, and only on the first selected folder.
      if (e.KeyCode == Keys.Delete)
      {
        if (photoFolderListBox.SelectedIndices.Count == 0)
        {
          return;
        }

        // Background thumbnail work stops before the folder is deleted, so it cannot keep working
        // on a folder that is about to go.
        this.thumbPanel.StopBackgroundOperations();

        ListViewItem li = photoFolderListBox.SelectedItems[0];
        PhotoFolder folder = (PhotoFolder) photoFolderListBox.GetUserData(li);
        // The list item is removed only when the delete command reports success, which keeps the
        // list and the archive matching.
        if (UserCommand.DeletePhotoFolder(folder))
        {
          photoFolderListBox.RemoveUserDataItem(li);
          this.statusBar.Text = Application.ProductName;

        }
      }
    }

    /// <summary>
    /// Delete removes the selected web page and Enter opens its properties; both act only on the
    /// first selected item and only when it carries a page.
    /// </summary>
    private void webPageListBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (webPageListBox.SelectedIndices.Count == 0)
      {
        return;
      }

      ListViewItem li = webPageListBox.SelectedItems[0];
      PhotoAlbumWebPage folder = (PhotoAlbumWebPage) webPageListBox.GetUserData(li);
      
      if (null == folder)
      {
        return;
      }

      if (e.KeyCode == Keys.Delete)
      {
        if (UserCommand.DeleteWebPage(folder))
        {
          webPageListBox.RemoveUserDataItem(folder);
        }
      }

      if (e.KeyCode == Keys.Enter)
      {
        UserCommand.EditWebPageProperties(this, folder);
      }

    }

    #endregion Keyboard Handlers

    // PRINT
    private void printButton_Click(object sender, System.EventArgs e)
    {
      Print();
    }

    private void buyPrints_Click(object sender, System.EventArgs e)
    {
      this.BuyPrints();
    }

    /// <summary>
    /// Starts print ordering, either through the built-in order dialog or by opening the order URL,
    /// depending on the co-brand settings. Any exception is shown and logged, and finally
    /// re-enables the form that the built-in path disabled.
    /// </summary>
    public void BuyPrints()
    {
      try
      {
        PhotoFinaleCore.Log.Trace("User has selected BuyPrints.");

        // CoBrand 0 indicates that the Connect service returned an error
        // and that we can't evaluate the set of tests
        if (0 == PhotoFinaleCore.CoBrand.Id)
        {
          return;
        }

        // If the product has not been setup, we cannot proceed.
        if (!CoBrand.Initialized)
        {
          MessageBox.Show("Print ordering is not yet setup.  To enable print ordering, please try connecting to the Internet and then restarting Photo Finale.",Application.ProductName);
          return;
        }

        // Check if buy photos should invoke the new reorder
        // facility or if it should launch a link to an
        // exiting web files.
        if (PhotoFinaleCore.CoBrand.SupportsIntegratedOrdering)
        {
          PhotoFinaleCore.Log.Trace("BuyPrints system has started.");
          PhotoFinaleCore.BuyPrintsCommand cmd = new BuyPrintsCommand();
          if (!cmd.IsAvailable())
          {
            return;
          }

          // The form is disabled while the order dialog is open. All thumbnails are selected first
          // so that every photo in the panel is passed to the order dialog.
          this.Enabled = false;
          thumbPanel.SelectAll();
          BuyPrints d = new BuyPrints(this.thumbPanel.SelectedPhotos);
          d.ShowDialog(this);
          // After ordering, the selection goes back to a single photo, the first in the panel.
          this.thumbPanel.SetSingleSelectedPhoto(this.thumbPanel.GetPhoto(SelectedThumbPosition.First,true));
        }
        else
        {
          // Only URLs that start with "http" are opened; any other value ends the command
          // silently.
          if (!CoBrand.OrderUrl.StartsWith("http"))
          {
            return;
          }
          PhotoFinaleCore.Log.Trace("BuyPrints launching URL: " + CoBrand.OrderUrl);
          System.Diagnostics.Process childProcess = System.Diagnostics.Process.Start("xdg-open", CoBrand.OrderUrl);
        }

      }
      catch(System.Exception ex)
      {
        MessageBox.Show("Photo ordering could not be started.\r\n\r\nPlease report this message to support: " + ex.Message,Application.ProductName);
        PhotoFinaleCore.Log.Exception(ex);
      }
      finally
      {
        this.Enabled = true;
      }
    }

    #region Sorting
    /// <summary>
    /// Each sort item sets the status text and the shared sortType field before SortThumbs applies
    /// and saves it; the context menu handlers further down call these same methods.
    /// </summary>
    private void menuSortFilename_Click(object sender, System.EventArgs e)
    {
	      this.statusBar.Text = "Thumbnails are now sorted by File Name";
	      sortType = PhotoAttributes.Filename;
	      SortThumbs();
    }

    private void menuSortFileSize_Click(object sender, System.EventArgs e)
    {
	      this.statusBar.Text = "Thumbnails are now sorted by File Size";
	      sortType = PhotoAttributes.FileSize;
	      SortThumbs();
    }

    private void menuSortTitle_Click(object sender, System.EventArgs e)
    {
	      statusBar.Text = "Thumbnails are now sorted by Title";
	      sortType = PhotoAttributes.MyTitle;
	      SortThumbs();
    }

    private void menuSortDateTaken_Click(object sender, System.EventArgs e)
    {
	      this.statusBar.Text = "Thumbnails are now sorted by Date Taken";
	      sortType = PhotoAttributes.DateTaken;
	      SortThumbs();
    }

    private void menuSortNone_Click(object sender, System.EventArgs e)
    {
	      statusBar.Text = "No sorting - Photos will stay in the order that you arrange them";
	      sortType = PhotoAttributes.None;
	      SortThumbs();
    }

    /// <summary>
    /// Thumbnail detail levels all go through SetDisplayDetail, which also saves the choice.
    /// </summary>
    private void albumMenu_PhotoOnly_Click(object sender, System.EventArgs e)
    {
        SetDisplayDetail(DisplayDetail.PhotoOnly);
    }

    private void albumMenu_SomeDetail_Click(object sender, EventArgs e)
    {
      SetDisplayDetail(DisplayDetail.SomeDetail);
    }

    private void albumMenu_MoreDetail_Click(object sender, EventArgs e)
    {
      SetDisplayDetail(DisplayDetail.MoreDetail);
    }

    private void albumMenu_TableView_Click(object sender, System.EventArgs e)
    {
        SetDisplayDetail(DisplayDetail.TableView);
    }


    private void photoFoldersListContextMenu_SortFilename_Click(object sender, System.EventArgs e)
    {
      this.menuSortFilename_Click(sender,e);
    }

    private void photoFoldersListContextMenu_SortFileSize_Click(object sender, System.EventArgs e)
    {
      this.menuSortFileSize_Click(sender,e);
    }

    private void photoFoldersListContextMenu_SortTitle_Click(object sender, System.EventArgs e)
    {
      this.menuSortTitle_Click(sender,e);
    }
    private void photoFoldersListContextMenu_SortDate_Click(object sender, System.EventArgs e)
    {
      this.menuSortDateTaken_Click(sender,e);
    }

    private void photoFoldersListContextMenu_NoSort_Click(object sender, System.EventArgs e)
    {
      this.menuSortNone_Click(sender,e);
    }
    #endregion Sorting

    #region USB Download
    /// <summary>
    /// Runs the camera download wizard, then makes sure each target folder is in the archive and
    /// selects the first one in the folder list. A cancelled wizard changes nothing.
    /// </summary>
    public void CameraDownload()
    {
	      // Call the wizard.
	      CameraDownload w = new CameraDownload(this);
	      w.ShowDialog();

	      if (w.DialogResult != DialogResult.OK)
	      {
		        return;
	      }

	      PhotoFolder firstTargetFolder = null;

	      // For all of the folders that need to be imported to
	      for (int i=0; i<w.TargetFolders.Count;i++)
	      {
		        string path = ((TargetFolder) w.TargetFolders[i]).Path;

		        // Open the specified directory
		        PhotoFolder folder = PhotoArchive.FindPhotoFolder(path);
		        // A target folder that is not in the archive yet is created and added, and the
		        // whole folder list is rebuilt so that it shows the new entry.
		        if (folder == null)
		        {
			          folder = new PhotoFolder(path);
			          PhotoArchive.AddPhotoFolder(folder);
                // Initialize the photo folder treeview with the new archive
                this.PopulatePhotoFolderList();
              }
              else
              {
                // Of the folders that already existed, only the first is refreshed, because it is
                // the one selected below.
                if (i == 0)
                {
                  this.RefreshPhotoFolder(folder);
                }
              }

		        if (i == 0)
		        {
			          firstTargetFolder = folder;
		        }
	      }

	      // Scrolls the first target folder into view and selects it. With no target folders this
	      // is null and the selection is left as it was.
	      if (firstTargetFolder != null)
	      {
		        int index = this.photoFolderListBox.IndexOfUserData(firstTargetFolder);
		        this.photoFolderListBox.EnsureVisible(index);
		        this.photoFolderListBox.Items[index].Selected = true;
	      }
    }

    private void fileMenu_CameraDownload_Click(object sender, System.EventArgs e)
    {
      this.CameraDownload();
    }

    private void fileMenu_AutoFind_Click(object sender, System.EventArgs e)
    {
      UserCommand.AutoFindPhotos(this);
    }

    #endregion USB Download

    /// <summary>
    /// Switches the window into print mode with the first print template. If the viewer has an
    /// image, it shows that image as a thumbnail and adds it to the print preview. Any failure
    /// leaves print mode again and shows the message.
    /// </summary>
    private void Print()
    {
      try
      {
        EnterToolMode(ToolMode.Print);

        printPreview.Initialize();

        InitializePrintPanel();


        // By default we are selecting the first print template
        ListViewItem li =  printSizeList.Items[0];
        // The template is looked up by the text of the first list item, and a missing template
        // ends print setup while print mode stays entered.
        PageLayout template = (PageLayout) printSizeList.GetUserData(li.Text);
        if (null == template)
        {
          return;
        }

        // Orientation comes from the portrait option: checked gives portrait, anything else gives
        // landscape.
        if (this.printPortrait.Checked)
        {
          template.Orientation = PageOrientation.Portrait;
        }
        else
        {
          template.Orientation = PageOrientation.Landscape;
        }

        this.printPreview.SetPageLayout(template);
        SetPrintTemplate();

        this.viewerPanel.Visible = false;
        this.Text = Application.ProductName;
        
        // The web page controls are hidden and messages are pumped before the thumbnail panel is
        // shown, so that the hidden controls do not paint over it.
        if (this.viewer.ImageLoaded)
        {
          // Make the web page boxes invisible 
          // so that they don't float on top of the 
          // viewerThumbPanel
          this.webPagesLabel.Visible = false;
          this.createWebPage.Visible = false;
          this.editWebPage.Visible = false;
          this.webPageListBox.Visible = false;

          // Needed to allow the above changes to 
          // visibility be applied before re-assigning
          // their parent below
          Application.DoEvents();

          // Show the viewerThumbPanel
          this.viewerThumbPanel.Visible = true;
          this.viewerThumbImage.Visible = true;
          this.viewerThumbLabel.Visible = true;
          this.viewerThumbName.Visible = true;

          // Set the size of the image being show    
          int textSpace = PhotoTitleMargin + viewerThumbName.Height + 3;
          // The thumbnail box is a square that fits the panel with 20 pixels of width kept free
          // and room left below for the name. For example, a 200 by 180 panel with 40 pixels of
          // text space gives min(180, 140) = 140.
          int imageSpace = Math.Min(this.viewerThumbPanel.Width - 20, this.viewerThumbPanel.Height - textSpace);
          this.viewerThumbImage.Width = imageSpace;
          this.viewerThumbImage.Height = imageSpace;

          // Load the bitmap into the image thumb viewing window
          Bitmap bitmap = Image.FromHbitmap(viewer.PhotoImage.GetHBitmap());
          // The bitmap is scaled into the square while keeping its aspect ratio, and the box then
          // shrinks to the scaled size so that the name label sits just below the image.
          Size r1 = PhotoFinaleCore.Utility.FitRectangleWithAspectRatio(this.viewerThumbImage.Size, bitmap.Size);
          Bitmap bitmap1 = PhotoFinaleCore.Utility.CopyBitmap(bitmap,r1);
          this.viewerThumbImage.Size = bitmap1.Size;
          this.viewerThumbImage.Image = bitmap1;
          this.viewerThumbName.Top = this.viewerThumbImage.Bottom + 3;
          bitmap.Dispose();
          
          // The viewer image is saved as a JPEG to ViewerTempPath, and that file is what the print
          // preview receives, so any edits made in the viewer reach the printout.
          PhotoFinaleCore.Utility.SavePhotoImage(viewer.PhotoImage,ViewerTempPath, null, FormatType.JPEG, 0);
          workingPhotoInfo = new PhotoInfo(ViewerTempPath);
          this.printPreview.DoubleClickAdd(workingPhotoInfo,null);
          if (this.viewerPhotoInfo != null)
          {
            this.viewerThumbName.Text = this.viewerPhotoInfo.FileInfo.Name;
          }
          else
          {
            this.viewerThumbName.Text = "";
          }

        }

      }
      catch(System.Exception ex)
      {
        Log.Exception(ex);
        ExitToolMode();
        MessageBox.Show(ex.Message,Application.ProductName);
      }

    }

    /// <summary>
    /// Setting the preview's orientation from the landscape option keeps the preview in step
    /// whichever of the two radio buttons raised the event.
    /// </summary>
    private void PrintOrientation_CheckedChanged(object sender, System.EventArgs e)
    {
      if (printLandscape.Checked)
      {
        printPreview.Orientation = PageOrientation.Landscape;
      }
      else
      {
        printPreview.Orientation = PageOrientation.Portrait;
      }
    }

    /// <summary>
    /// Copies the checkbox state to the preview's SameForAll setting whenever it changes.
    /// </summary>
    private void PrintSameForAll_CheckedChanged(object sender, System.EventArgs e)
    {
      printPreview.SameForAll = printSameForAll.Checked;
    }

    /// <summary>
    /// Stores the sort field on the current photo collection, saves it so the order persists,
    /// redraws, and updates the menu checks. Without a collection nothing changes, not even the
    /// menu.
    /// </summary>
    private void SortThumbs()
    {
      if (thumbPanel.PhotoCollection != null)
      {
        thumbPanel.PhotoCollection.SortField = this.sortType;
        thumbPanel.PhotoCollection.Save();
        this.thumbPanel.InvalidateDisplay();
        ValidateSortMenu(this.sortType);
      }
    }

    /// <summary>
    /// Clears every check in the sort menu and then checks the item for the given field. A field
    /// with no case below leaves all items unchecked.
    /// </summary>
    private void ValidateSortMenu(PhotoAttributes sortType)
    {
      int x;
      for ( x = 0; x < albumMenu_Sort.MenuItems.Count; x++)
      {
        albumMenu_Sort.MenuItems[x].Checked = false;
      }

      switch (sortType)
      {
        case PhotoAttributes.Filename:
          albumMenu_SortFilename.Checked = true;
          break;
        case PhotoAttributes.DateTaken:
          albumMenu_SortDateTaken.Checked = true;
          break;
        case PhotoAttributes.FileSize:
          albumMenu_SortFileSize.Checked = true;
          break;
        case PhotoAttributes.None:
          albumMenu_NoSort.Checked = true;
          break;
      }
    }

    /// <summary>
    /// Applies the detail level to the thumbnail panel and saves it under the "Thumbnail View"
    /// setting, so the same view can be restored later.
    /// </summary>
    private void SetDisplayDetail(DisplayDetail view)
    {
        this.thumbPanel.View = view;
        Config.SetValue("Thumbnail View",view); 
        this.thumbPanel.InvalidateDisplay();
        ValidateDisplayDetailCombo();
    }

    /// <summary>
    /// The first idle event after the constructor only sets startupComplete. Later idle events
    /// validate the UI and try the update check, which runs only once.
    /// </summary>
    private void Application_Idle(object sender, EventArgs e)
    {
      if (constructorComplete && startupComplete)
      {
        ValidateUI();
        BeginCheckForUpdates();
        return;
      }

      // Before the constructor finishes, idle events do nothing at all.
      if (constructorComplete && !startupComplete)
      {
        startupComplete = true;
        return;
      }
  
    }

    /// <summary>
    /// Starts the automatic update check on a lowest-priority background thread so the UI stays
    /// responsive. The backgroundCheckAttempted flag makes sure it is attempted only once per run.
    /// </summary>
    private void BeginCheckForUpdates()
    {
      try
      {
        // Only check for updates once
        if (!startupComplete)
        {
          return;
        }


        if (backgroundCheckAttempted)
        {
          return;
        }

        // The flag is set before the thread starts, so a failure to start is logged and not
        // retried.
        backgroundCheckAttempted = true;
        ThreadStart threadStart = new ThreadStart(CheckForUpdatesOnBackgroundThread);
        Thread checkForUpdatesThread = new Thread(threadStart);

        checkForUpdatesThread.Priority = ThreadPriority.Lowest;
        checkForUpdatesThread.Start();

      }
      catch(Exception ex)
      {
        Log.Exception(ex);
      }
    }

    /// <summary>
    /// The background path passes false to CheckForUpdates, while the menu command below passes
    /// true.
    /// </summary>
    private void CheckForUpdatesOnBackgroundThread()
    {
      CheckForUpdates(false);
    }

    private void CheckForUpdates_Click(object sender, System.EventArgs e)
    {
      CheckForUpdates(true);
    }



  }
}
