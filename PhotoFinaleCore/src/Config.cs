/*
 * Keeps the program's settings in one static table of name-to-value pairs that starts from
 * built-in defaults and is saved to and read back from a plain text file. Initialize fixes the
 * file path and loads the table; GetValue and SetValue read and change it in memory; UnInitialize
 * writes it back. Each setting is stored as three lines: its name, the full type name of its
 * value, and the value as text. Loading uses that type line to rebuild the value. A file that
 * cannot be read is moved aside and replaced by one holding the defaults.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;

using static BrinoVik.Win32;


namespace PhotoFinaleCore {
    public class Config {
        public Config() {
        }
        
        private const string fileName = "settings.config";
        /// <summary>
        /// Set by Initialize and null until then, so LoadSettings and SaveSettings need Initialize
        /// to have run first.
        /// </summary>
        private static string path;

        /// <summary>
        /// Shared by every static member; values are boxed, and the runtime type of each value
        /// decides the type line SaveSettings writes for it.
        /// </summary>
        private static Hashtable settings = new Hashtable();
        
        
        public static void Initialize(string configDirectory) {
            Directory.CreateDirectory(configDirectory);
            // The path is formed by plain concatenation, so configDirectory has to end with a
            // directory separator for the file to land inside that directory.
            path = configDirectory + fileName;
            LoadSettings();
        }

        public static void UnInitialize() {
            try {
                // SaveSettings has no catch of its own, so a write failure at shutdown is logged
                // here instead of escaping.
                SaveSettings();
            }
            catch (Exception ex) {
                Log.Exception(ex);
            }
        }
        
        /// <summary>
        /// Called only right after the table has been cleared, because Hashtable.Add throws on a
        /// key that is already present. The literal types matter: 4.0f stays a Single, 100.0M a
        /// decimal and 780 an Int32 through a save and reload.
        /// </summary>
        private static void LoadDefaultSettings() {
            // Tab Settings
            settings.Add("Thumbnail View", DisplayDetail.SomeDetail);
            settings.Add("Show Thumb Extensions", false);
            // Folder
            settings.Add("Add Folder Start Directory", PhotoFinaleCore.Utility.GetShellFolder(FolderID.MyPictures));
            settings.Add("Photo Order Selection Directory",  PhotoFinaleCore.Utility.GetShellFolder(FolderID.MyPictures));
            settings.Add("Download Photos Base Directory", PhotoFinaleCore.Utility.GetShellFolder(FolderID.MyPictures));
            // Slideshow
            settings.Add("SlideShow Music", "Mozart");
            settings.Add("SlideShow Delay", 4.0f);
            settings.Add("AutoFindSearch", "");
            settings.Add("Show SlideShow Controls", true);
            settings.Add("SlideShow Loop", true);
            // WebPages
            settings.Add("Show Create WebPage Intro Screen", false);
            // Printing
            settings.Add("Notify Borderless Photos", false);
            settings.Add("Default Print Template", "8.5\" x 11\"");
            settings.Add("Print Within Physical Margin", false);
            settings.Add("Auto Set Printer Paper Size", true);
            // Photo Viewer
            settings.Add("Switching Photo Folder Changes Viewer", true);
            settings.Add("Viewer High Quality", true);
            settings.Add("Full Screen Editing", true);
            // Colors are kept as ARGB integers, so they round-trip through the ordinary Int32
            // conversion rather than the Color branch of loading and saving.
            settings.Add("Viewer Background", Color.White.ToArgb());
            settings.Add("Folder Background", Color.LightYellow.ToArgb());
            // Image Resizing
            settings.Add("Resize Using Percentage", true);
            settings.Add("Resize Percentage", 100.0M);
            settings.Add("Resize Width", 500.0M);
            settings.Add("Resize Height", 500.0M);
            settings.Add("Resize Method", 0);
            settings.Add("Resize Maintain Aspect", true);
            settings.Add("Undo Levels", 5.0M);
            
            settings.Add("Optimal Browser Width", 780);
            // EMail
            settings.Add("Use Normero Mail", true);
            settings.Add("My EMail Address", "");
            settings.Add("SMTP Server", ShippedSetting("SMTP Server", "127.0.0.1:25"));
            settings.Add("Last EMail Recipient List", "");
            settings.Add("Last Device Used", "");
            settings.Add("Camera Folder", ShippedSetting("Camera Folder", ""));
            settings.Add("Scanner Folder", ShippedSetting("Scanner Folder", ""));
            settings.Add("My Name", "");
            settings.Add("Show Mail Select", true);
            settings.Add("Warn Mail Attachment Over", 1000000);
            
            //Shipping
            settings.Add("Shipping First Name", "");
            settings.Add("Shipping Last Name", "");
            settings.Add("Shipping Address", "");
            settings.Add("Shipping City", "");
            settings.Add("Shipping State", "");
            settings.Add("Shipping Zip", "");
            settings.Add("Shipping Phone", "");
            settings.Add("Shipping Company", "");
            settings.Add("Shipping EMail", "");
            settings.Add("Billing EMail", "");
            settings.Add("Billing Phone", "");
            settings.Add("Billing FirstName", "");
            settings.Add("Billing LastName", "");
            settings.Add("Billing Address", "");
            settings.Add("Billing City", "");
            settings.Add("Billing State", "");
            settings.Add("Billing Zip", "");
            settings.Add("Billing Company", "");
            // General
            settings.Add("Show Welcome", true);
            
            // Dated seven days before the moment the defaults are built.
            settings.Add("Optimize Internal Photo Database Index", DateTime.Now.AddDays(-7));


            settings.Add("Last Automatic Update Check", DateTime.Now.AddDays(-7));
            settings.Add("Days Between Automatic Update Check", 14.0M);
            
            // One figure serves both entries: with 3, the last check is dated three days back and
            // the interval is stored as the decimal 3.
            decimal cobrandCheckFreq = 3;
            settings.Add("Last CoBrand Update Check", DateTime.Now.AddDays(-(int)cobrandCheckFreq));
            settings.Add("Days Between CoBrand Update Check", cobrandCheckFreq);
            
            settings.Add("Product Key", "");
            settings.Add("Package", "Retail");
            settings.Add("CoBranding ID", 0);
            // Servers
            settings.Add("Mail Service URL", ShippedSetting("Mail Service URL", "http://ws.mailservices.example/MailService/Mail.asmx"));
            settings.Add("Profile Service URL", ShippedSetting("Profile Service URL", "https://www.photocorp.example/ws/Profile.asmx"));
            settings.Add("Dealer Service URL", ShippedSetting("Dealer Service URL", "https://dealers.example/sample/dealer.asmx"));
            settings.Add("Order Service URL", ShippedSetting("Order Service URL", "http://www.photocorp.example/ws/orderservice.asmx"));
            settings.Add("Update Check URL", ShippedSetting("Update Check URL", "http://www.photocorp.example/ws/update.aspx"));

        }

        /// <summary>
        /// A value that the program's shipped configuration (appSettings of PhotoFinale.exe.config)
        /// names for a server address or device setting replaces the built-in default.
        /// </summary>
        private static string ShippedSetting(string name, string defaultValue) {
            string value = System.Configuration.ConfigurationManager.AppSettings[name];
            // Only a missing entry (null) falls back, so an entry that exists but is empty still
            // replaces the default.
            return value != null ? value : defaultValue;
        }

        public static object GetValue(string configSettingName) {
            // A name that is not in the table gives null; callers receive the boxed value and cast
            // it to the type it was stored with.
            return settings[configSettingName];
        }
        
        public static void SetValue(string configSettingName, object newValue) {
            // The new value may be of a different type than the default; the next save records the
            // new type and the next load restores it.
            if (settings.ContainsKey(configSettingName)) {
                settings.Remove(configSettingName);
            }
            
            settings[configSettingName] = newValue;
        }

        /// <summary>
        /// Rebuilds the table from scratch: defaults first, then each record in the file overrides
        /// or adds to them. With no file yet, the defaults are written out so the next start finds
        /// one.
        /// </summary>
        public static void LoadSettings() {
            TextReader tr = null;
            
            try {
                settings.Clear();
                LoadDefaultSettings();
                if (!File.Exists(path)) {
                    SaveSettings();
                    return;
                }
                
                tr = File.OpenText(path);
                string currLine;
                
                while ((currLine = tr.ReadLine()) != null) {
                    // Header lines begin with an apostrophe and the separators between records are
                    // empty, so both are skipped; any other line is taken as a setting name that
                    // starts a three-line record.
                    if (!currLine.StartsWith("//") && !currLine.StartsWith("'") && !currLine.StartsWith(" ") && currLine.Length != 0) {
                        string setting = currLine;

                        // If the file ends inside a record these reads return null, and the
                        // IndexOf call below then throws, which sends control to the recovery path
                        // in the catch.
                        string typeString = tr.ReadLine();
                        string valueString = tr.ReadLine();
                        
                        object value2;
                        
                        // DisplayDetail is saved by its member name, for example SomeDetail, and
                        // is matched by text here instead of being loaded through its type.
                        if (typeString.IndexOf("PhotoFinaleCore.DisplayDetail") >= 0) {
                            value2 = Config.DisplayDetailFromString(valueString);
                        }
                        else {
                            // The type is resolved from its assembly-qualified name,
                            // case-sensitively, and an unknown name throws rather than returning
                            // null.
                            Type type2 = System.Type.GetType(typeString, true, false);
                            if (type2.IsEnum) {
                                // Apart from DisplayDetail, an enum value cannot be rebuilt by the
                                // conversion below, so it is treated as a bad file.
                                throw new UnsupportedEnumUsedException(typeString);
                            }
                            
                            
                            if (typeString.IndexOf("System.Drawing.Color") >= 0) {
                                value2 = Color.FromArgb(Convert.ToInt32(valueString));
                            }
                            else {
                                // Uses the value's IConvertible conversion; for example the text 4
                                // with System.Single becomes 4f, and 100.0 with System.Decimal
                                // becomes 100.0M.
                                value2 = Convert.ChangeType(valueString, type2);    
                            }
                        }
                        
                        // Values from the file replace the defaults, and names not among the
                        // defaults are added as well.
                        if (settings.Contains(setting)) {
                            settings.Remove(setting);
                        }
                        
                        settings.Add(setting, value2);
                    }
                }
            }
            catch (Exception ex) {
                // Any failure while reading discards everything loaded so far. The bad file is
                // kept beside the original as path plus .old, replacing an earlier one, and a
                // fresh file with the defaults is written.
                Log.Exception(ex);
                if (tr != null) {
                    // The reader is closed and cleared before the move, so the file is no longer
                    // held open and finally does not close it a second time.
                    tr.Close();
                    tr = null;
                }
                string newPath = path + ".old";
                if (File.Exists(newPath)) {
                    File.Delete(newPath);
                }
                File.Move(path, newPath);
                settings.Clear();
                LoadDefaultSettings();
                SaveSettings();
            }
            finally {
                if (tr != null) {
                    tr.Close();
                }
            }
        }
        
        /// <summary>
        /// Case-sensitive; any text other than the four member names, including null, yields
        /// SomeDetail, the same as the default. For example, TableView gives TableView, while
        /// tableview gives SomeDetail.
        /// </summary>
        public static DisplayDetail DisplayDetailFromString(string valueString) {
            switch (valueString) {
                case "PhotoOnly":
                    return DisplayDetail.PhotoOnly;
                case "SomeDetail":
                    return DisplayDetail.SomeDetail;
                case "MoreDetail":
                    return DisplayDetail.MoreDetail;
                case "TableView":
                    return DisplayDetail.TableView;
                default:
                    return DisplayDetail.SomeDetail;
            }
        }
        
        /// <summary>
        /// Overwrites the whole file each time. Exceptions are not caught here and only the writer
        /// is closed, so callers decide how a failed write is handled.
        /// </summary>
        public static void SaveSettings() {
            TextWriter tw = null;
            try {
                tw = File.CreateText(path);
                
                // Header information
                tw.WriteLine("'=======================================================================");
                // Every header line starts with an apostrophe so LoadSettings skips it.
                tw.WriteLine("'");
                tw.WriteLine("'  Photo Finale Configuration File");
                tw.WriteLine("'  www.normero.example");
                tw.WriteLine("'  Copyright  (c) 2002-2004 Normero, Ltd.");
                tw.WriteLine("'");
                tw.WriteLine("'=======================================================================");
                // WriteLine of NewLine produces two empty lines, which LoadSettings skips.
                tw.WriteLine(tw.NewLine);

                // Hashtable enumeration has no set order, so records may appear in any order in
                // the file; loading does not depend on it.
                foreach (DictionaryEntry entry in settings) {
                    // The assembly-qualified name is written so Type.GetType can resolve the type
                    // on load, including types outside the core library such as Color.
                    string typeString = entry.Value.GetType().AssemblyQualifiedName;
                    string setting = (string) entry.Key;
                    tw.WriteLine(setting);
                    tw.WriteLine(typeString);
                    // A Color is written as its ARGB integer, matching the Color branch in
                    // LoadSettings.
                    if (typeString.IndexOf("System.Drawing.Color") >= 0) {
                        tw.WriteLine(((Color)entry.Value).ToArgb().ToString());
                    }
                    else {
                        // Other values use their text form, for example an enum by member name and
                        // a DateTime in the current culture's format.
                        tw.WriteLine(Convert.ToString(entry.Value));
                    }
                    tw.WriteLine(tw.NewLine);
                }
            }
            finally {
                if (tw != null) {
                    tw.Close();
                }
            }
            
        }
        
    }
}
