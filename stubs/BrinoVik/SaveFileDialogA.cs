// Replacement of outside code: SaveFileDialogA from the native sfd.dll that ships with the
// program on Windows (a save dialog with an extra Options button). Here the managed save dialog
// runs with the same arguments, and where the chosen file type has options (in_filterOptionDesc,
// one '|'-separated entry per filter entry) the user is offered them before the dialog closes.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BrinoVik
{
    public partial class SaveFileDialog
    {
        public static bool SaveFileDialogA(IntPtr hwndParent, string in_filename, string in_initialDirectory, string in_filter, string in_filterOptionDesc, bool in_checkFileExists, bool in_checkPathExists, bool in_overwritePrompt, bool in_addExtension, OptionHandler optionCallBack, StringBuilder out_fileName)
        {
            using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.FileName = in_filename == null ? "" : Path.GetFileName(in_filename);
                if (in_initialDirectory != null && Directory.Exists(in_initialDirectory))
                    dialog.InitialDirectory = in_initialDirectory;
                dialog.Filter = in_filter.TrimEnd(';', '|');
                // a save dialog names a file to be made: requiring it to exist would refuse every new name
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = in_checkPathExists;
                dialog.OverwritePrompt = in_overwritePrompt;
                dialog.AddExtension = in_addExtension;
                if (dialog.ShowDialog(Control.FromHandle(hwndParent)) != DialogResult.OK)
                    return false;
                string[] options = (in_filterOptionDesc == null ? "" : in_filterOptionDesc).Split('|');
                int index = dialog.FilterIndex - 1;
                if (optionCallBack != null && index >= 0 && index < options.Length && options[index].Length > 0
                    && MessageBox.Show(options[index] + "?", "Save As", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    optionCallBack(index, dialog.FileName);
                out_fileName.Append(dialog.FileName);
                return true;
            }
        }
    }
}
