/*
 * Wraps a save-file prompt: ShowDialog passes the public settings and a 520-character buffer to
 * SaveFileDialogA, copies the chosen path into FileName on success, and routes option callbacks to
 * Option subscribers.
 */
namespace BrinoVik
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class SaveFileDialog
    {
        public string FileName;
        public string InitialDirectory;
        public delegate int OptionHandler(int index, string name);
        /// <summary>
        /// Multicast delegate behind the Option event; null while nobody subscribes.
        /// </summary>
        private OptionHandler optionHandlers;

        public event OptionHandler Option
        {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                optionHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                optionHandlers -= value;
            }
        }
        public string Title = "Save As";
        public string  Filter = "All Files (*.*)|*.*;";
        public string FilterOptions = "";
        public int FilterIndex = 0;
        public bool ValidateNames = true;
        public bool OverwritePrompt = false;
        public bool AddExtension = true;
        public SaveFileDialog()
        {
            
        }

        public DialogResult ShowDialog(IWin32Window parent)
        {
            StringBuilder _FileName = new StringBuilder(520);
            if(SaveFileDialogA(parent.Handle, FileName, InitialDirectory, Filter, FilterOptions, ValidateNames, ValidateNames, OverwritePrompt, AddExtension,OptionCallBack, _FileName))
            {
                // FileName changes only on success; on Cancel it keeps its earlier value.
                FileName = _FileName.ToString();
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        private int OptionCallBack(int index, string name)
        {
            // With no subscribers this returns 0; with several, the last handler's result wins.
            if (optionHandlers != null)
                return optionHandlers(index, name);
            return 0;
        }
    }
}
