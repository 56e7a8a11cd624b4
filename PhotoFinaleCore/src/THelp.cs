/*
 * Opens the program's compiled HTML help file at its contents, index or search page or at a single
 * topic, through the LowSystem helpers, and opens an online tutorial page in the browser. Each
 * method catches and logs its own failure, so a missing help file does not raise an exception to
 * the caller.
 */
using System;
using System.Diagnostics;
using LowLib;

namespace PhotoFinaleCore {
    
    public class THelp {

        #region "Constructors"
        public THelp() {
        }

        public static string HelpPath {
            get {
                // The help file sits in the application directory under a fixed name.
                return PhotoSystem.ApplicationDirectory + @"\PhotoFinaleHelp.chm";
            }
        }

        public static void ShowContents() {
            try {
                LowSystem.HtmlHelpContents(HelpPath);
            }
            catch (Exception ex) {
                Log.Exception(ex);
            }
        }

        public static void ShowIndex() {
            try {
                LowSystem.HtmlHelpIndex(HelpPath);
            }
            catch (Exception ex) {
                Log.Exception(ex);
            }
        }

        public static void ShowSearch() {
            try {
                LowSystem.HtmlHelpSearch(HelpPath);
            }
            catch (Exception ex) {
                Log.Exception(ex);
            }
        }

        public static void ShowTopic(string topic) {
            try {
                string pathAndTopic = HelpPath;
                // The ::/ form names a page inside the help file; for example, the topic printing
                // gives the help path followed by ::/printing.htm.
                pathAndTopic += "::/" + topic + ".htm";
                LowSystem.HtmlHelpContents(pathAndTopic);
            }
            catch (Exception ex) {
                Log.Exception(ex);
            }
        }
        
        public static void ShowTutorials() {
            try {
                string web = @"http://www.normero.example/tutorial.htm";
                // xdg-open opens the address in the desktop's browser; Mono's Process.Start
                // does not open an address by itself.
                System.Diagnostics.Process.Start("xdg-open", web);
            }
            catch (Exception ex) {
                Log.Exception(ex);
            }
        }
        #endregion
    }
}
