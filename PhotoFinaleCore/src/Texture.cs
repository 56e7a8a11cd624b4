/*
 * Lists the texture images found as .jpg files in one directory and keeps their names and 64 by 64
 * thumbnails for the user interface. The static constructor fixes the extension and the thumbnail
 * geometry. Initialize reads the directory, builds the lists and marks the class ready, and every
 * public accessor calls Initialize first if that has not happened. GetPath and GetURL turn a
 * texture name into a file path or a relative web address.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace PhotoFinaleCore {
    public class Texture {
        #region Variables
        // Don't let them access variables directly
        // DLLToolTexture
        private static ImageList textureImages;        
        /// <summary>
        /// Holds names without their extension, in the same order as the thumbnails added to
        /// textureImages.
        /// </summary>
        private static ArrayList textureNames;
        
        // TextureManager
        private static string textureExt;
        private static string textureDirectory;
        private static string textureVDir;
        
        private static Size textureIconArea;
        /// <summary>
        /// The texture is drawn inside this rectangle, leaving a 4-pixel white margin at the top
        /// and left of the 64 by 64 icon.
        /// </summary>
        private static Rectangle textureIconImageRect;

        private static bool initialized = false;
        #endregion
        
        #region Constructor
        public Texture() {
        }

        static Texture() {
            textureExt = ".jpg";
            textureNames = new ArrayList();
            textureImages = new ImageList();
            textureImages.ColorDepth = ColorDepth.Depth24Bit;
            textureIconArea = new Size(64, 64);
            textureIconImageRect = new Rectangle(4, 4, 55, 55);
        }
        #endregion
        
        public static void Initialize() {
            textureDirectory = PhotoSystem.TextureDirectory;
            textureVDir = "Content/Textures/";
            BuildTextureList();
            // Set even when BuildTextureList has logged a failure, so later accessors do not retry
            // a failed build.
            initialized = true;
        }
        
        public static ImageList Images {
            get {
                if (!initialized) {
                    Initialize();
                }
                return textureImages;
            }
        }
        
        public static ArrayList Names {
            get {
                if (!initialized) {
                    Initialize();
                }
                return textureNames;
            }
        }
        
        public static string GetPath(string textureName) {
            if (!initialized) {
                Initialize();
            }
            // Plain concatenation, so the texture directory has to end with a separator, and the
            // name must be given without its extension.
            string path = textureDirectory + textureName + textureExt;
            return path;
        }

        public static string GetURL(string textureName) {
            if (!initialized) {
                Initialize();
            }
            string url;
            StringBuilder sb = new StringBuilder(textureName);
            // Only spaces are escaped; for example, Gold Parchment becomes
            // Content/Textures/Gold%20Parchment.jpg.
            sb.Replace(" ", "%20");
            
            url = textureVDir + sb.ToString() + textureExt;
            return url;
        }
        
        public static string Default {
            get {
                if (!initialized) {
                    Initialize();
                }
                // Null means the Gold Parchment file is not present in the texture directory.
                if (Exists("Gold Parchment")) {
                    return "Gold Parchment";
                }
                return null;
            }
        }
        
        private static bool Exists(string textureName) {
            string path = GetPath(textureName);
            if (File.Exists(path)) {
                return true;
            }
            else {
                return false;
            }
        }
        
        #region Private Functions

        private static ArrayList Items {
            get {
                DirectoryInfo di = new DirectoryInfo(textureDirectory);
                FileInfo[] files = di.GetFiles("*"+textureExt);
                ArrayList fileNames = new ArrayList(files.Length);

                for (int i=0; i < files.Length; i++) {
                    string fileName;
                    FileInfo file = files[i];
                    fileName = Path.GetFileNameWithoutExtension(file.Name);
                    fileNames.Add(fileName);
                }
            
                return fileNames;
            }
        }
        
        private static void BuildTextureList() {
            try {
                DirectoryInfo di = new DirectoryInfo(textureDirectory);
                FileInfo[] files = di.GetFiles("*"+textureExt);
                Pen borderPen = new Pen(Color.Black, 1.0f);
                
                // A new list replaces the old one, so a list obtained earlier from Names keeps the
                // earlier contents.
                textureNames = new ArrayList(files.Length);
            
                textureImages.Images.Clear();
                // Setting ImageSize makes the ImageList store every added image at 64 by 64.
                textureImages.ImageSize = textureIconArea;
                
                for (int i=0; i < files.Length; i++) {
                    FileInfo file = files[i];
                    textureNames.Add(Path.GetFileNameWithoutExtension(file.Name));
                    Bitmap texture = new Bitmap(file.FullName);
                    Bitmap image = new Bitmap(textureIconArea.Width, textureIconArea.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    Graphics g = Graphics.FromImage(image);

                    g.Clear(Color.White);
                    // The whole texture is scaled into the 55 by 55 rectangle, and then a
                    // one-pixel black border is drawn around it.
                    g.DrawImage(texture, textureIconImageRect);
                    g.DrawRectangle(borderPen, textureIconImageRect);
                    
                    g.Dispose();
            
                    textureImages.Images.Add(image);
                }
                borderPen.Dispose();
            }
            catch (Exception ex) {
                // An error stops the loop and leaves the lists holding what was added before it.
                Log.Exception(ex);
            }
            
        }


        #endregion
        
        
    }
}
