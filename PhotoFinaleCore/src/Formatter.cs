/*
 * Expands angle-bracket variables in a template string into text taken from a photo, the clock or
 * a running counter. EvaluateFormatString finds each "<...>" token in the template, splits it into
 * a command name and comma-separated arguments, and passes them to EvaluateFormatVariable, which
 * picks the text for that command. State lives on the instance between calls: the AutoNumber
 * counter keeps counting until ResetAutoCount, VariablesReplaced reports the count from the latest
 * evaluation, and FilenameCompatible decides whether the result is cleaned for use as a file name.
 * Reuse one instance across a batch of photos to get consecutive numbers, and call ResetAutoCount
 * before starting a new batch.
 */
using System;
using PfLib.Img2;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace PhotoFinaleCore {
    /// <summary>
    /// Expands "&lt;Name,arg,...&gt;" variables in a template using photo data, for example to
    /// build file names. Each row in Dates and Values holds a name, a format string and a
    /// description, in that order.
    /// </summary>
    public class Formatter {
        
        /// <summary>
        /// Column indexes into each row of Dates and Values. For example,
        /// Dates[0][Formatter.String] is "d" and Dates[0][Formatter.Name] is "Short Date".
        /// </summary>
        public const int Name = 0;
        public const int String = 1;
        public const int Description = 2;
        
        /// <summary>
        /// Each format string is a DateTime.ToString pattern of the kind EvaluateFormatVariable
        /// accepts as a date format argument. None of them contains a space or a comma, which the
        /// token parser would strip or split.
        /// </summary>
        public string[][] Dates = new string[][] {
            new string[]{"Short Date", "d", "Short date using your locale's format"},
            new string[]{"General Date", "G", "Date and/or time, only the parts that exist will be displayed"},
            new string[]{"Long Date", "D", "Long date according to your locale's format"},
            new string[]{"Long Time", "T", "Long time using your locale's format; includes hours, minutes, seconds"},
            new string[]{"Short Time", "t", "Time using the 24-hour format"},
            new string[]{"Long Date and Short Time", "f", "Long date and short time according to your locale's format"},
            new string[]{"Long Date and Long Time", "F", "Long date and long time according to your locale's format"},
            new string[]{"Short Date and Short Time", "g", "Short date and short time according to your locale's format"},
            new string[]{"Month and Day", "M", "Month and the day of a date"},
            new string[]{"GMT Date and Time", "R", "Date and time as Greenwich Mean Time (GMT)"},
            new string[]{"Sortable Date and Time", "s", "Date and time as a sortable index"},
            new string[]{"GMT Sortable Date and Time", "u", "Date and time as a GMT sortable index"},
            new string[]{"GMT Long Time and Date","U", "Date and time with the long date and long time as GMT"},
            new string[]{"Year and Month", "y", "Date as the year and month"},
            new string[]{"Uniform Date", "MM-dd-yy", "Date padded with zeros to keep all filenames the same size"},
            new string[]{"Custom Date 1", "M-d-yy", "Example 1 - Custom date format"},
            new string[]{"Custom Date 2", "d-MMM", "Example 2 - Custom date format"},
            new string[]{"Custom Date 3", "d-MMMM-yy", "Example 3 - Custom date format"},
        };
        
        /// <summary>
        /// These format strings are templates in their own right. Passed through
        /// EvaluateFormatString for a 1600 x 1200 photo, "&lt;Width&gt; x &lt;Height&gt;" becomes
        /// "1600 x 1200".
        /// </summary>
        public string[][] Values = new string[][] {
            new string[]{"Print Size", "Printable at <PrintWidth>'' x <PrintHeight>''", "Largest Printable Size in Inches"},
            new string[]{"Dimensions", "<Width> x <Height>", "Width and Height in Pixels"},
            new string[]{"Dots Per Inch", "<DPI>", "Resolution in Dots Per Inch"},
            new string[]{"Megapixels", "<Megapixels>", "Resolution in Megapixels"},
            new string[]{"Camera Model", "<CameraModel>", "Camera Model"},
            new string[]{"Camera Manufacturer", "<CameraManufacturer>", "Camera Manufacturer"},
            new string[]{"Exposure Time", "<ExposureTime>", "Exposure Time"},
            new string[]{"F Number", "<FNumber>", "F Number"},
            new string[]{"ISO Speed", "<ISOSpeed>", "ISO Speed"},
            new string[]{"Focal Length", "<FocalLength>", "Focal Length"},
            new string[]{"Flash Fired", "<FlashFired>", "Flash Fired"},
            new string[]{"Color Space", "<ColorSpace>", "The original color space used by the camera to encode the photo"},
            new string[]{"Orientation", "<Orientation>", "Orientation of photo"},
        };
        
        /// <summary>
        /// The value -1 means "not started". The first AutoNumber then takes its start value from
        /// its argument.
        /// </summary>
        private int autoIncrement = -1;
        /// <summary>
        /// Set back to zero at the start of every EvaluateFormatString call, so it describes only
        /// the most recent template.
        /// </summary>
        private int variablesReplaced = 0;
        /// <summary>
        /// Off by default, so output keeps any characters that file names do not allow.
        /// </summary>
        private bool filenameCompatible = false;
        
        public Formatter() {
            
        }

        /// <summary>
        /// After a reset, the next AutoNumber again takes its start from its argument, so
        /// "&lt;AutoNumber,5&gt;" yields "005" once more.
        /// </summary>
        public void ResetAutoCount() {
            autoIncrement = -1;
        }

        public bool FilenameCompatible {
            get {return filenameCompatible; }
            set {filenameCompatible = value;}
        }

        /// <summary>
        /// Read-only. It is meaningful only after EvaluateFormatString has run.
        /// </summary>
        public int VariablesReplaced {
            get {return variablesReplaced;}
        }

        
        /// <summary>
        /// Tokens are found in the unchanged input, while the replacements build up in output. Text
        /// outside angle brackets passes through as it is. For a 640 x 480 photo,
        /// "&lt;Width&gt;x&lt;Height&gt;" returns "640x480" and leaves VariablesReplaced at 2.
        /// </summary>
        public string EvaluateFormatString(string input, PhotoInfo photoInfo) {
            string key;
            string command;
            string[] split;
            string[] args;
            string output = input;
            
            string value;
            
            // Each match runs from "<" up to the next ">", with no nested "<". Spaces and angle
            // brackets are removed, so "<DateTime, now, d>" gives the command "DateTime" with the
            // arguments "now" and "d".
            Regex r = new Regex(@"<[^<]*>", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            Match m;

            variablesReplaced = 0;

            for (m = r.Match(input); m.Success; m = m.NextMatch()) {
                key = m.Value;
                // Because every space is removed, an argument cannot contain a space. A date
                // format such as "d MMM" would reach ToString as "dMMM".
                key = Regex.Replace(key, @"[<> ]", "");
                split = key.Split(new char[] {','});
                command = split[0];
                // A token with no comma gives an empty args array. Commands that read
                // formatArgs[0] then fall into their catch branches, so "<AutoNumber>" on a fresh
                // counter gives "001".
                args = new string[split.Length - 1];
                Array.Copy(split, 1, args, 0, split.Length - 1);
                value = EvaluateFormatVariable(command, args, photoInfo);
                output = Regex.Replace(output, m.Value, value);
                // Only variables that produced text are counted, so callers can tell whether any
                // photo data was filled in.
                if (value != "") {
                    variablesReplaced++;
                }
            }
            
            // Replaces characters that Windows does not allow in file names with "-". Commas
            // become spaces.
            if (filenameCompatible) {
                output = Regex.Replace(output, "[/\\*?:\"<>|]", "-");
                output = Regex.Replace(output, ",", " ");
            }
            
            
            return output;
        }
        
        /// <summary>
        /// Matches on the exact, case-sensitive command name. An unknown command returns an empty
        /// string, so its token disappears from the output and is not counted.
        /// </summary>
        private string EvaluateFormatVariable(string formatCommand, string[] formatArgs, PhotoInfo photoInfo) {
            string returnValue = "";
            string tempString = formatCommand;
            
            switch( tempString ) {
                case "Filename":
                    // Filename
                    try {
                        // FileInfo.Name includes the extension, for example "IMG_0001.jpg".
                        returnValue = photoInfo.FileInfo.Name;
                    }
                    catch {
                        returnValue = "<DateTaken>";
                    }
                    break;
                case "DateTimePictureTaken":
                    // Date Taken
                    try {
                        // A photo with no recorded date gives an empty string, so the token
                        // vanishes and is not counted. A missing or invalid format argument lands
                        // in the catch instead.
                        if (photoInfo.DateExists) {
                            returnValue = photoInfo.DateTakenDateTime.ToString(formatArgs[0]);
                        }
                        else {
                            returnValue = "";
                        }
                    }
                    catch {
                        returnValue = "<DateTaken>";
                    }
                    break;
                case "DateTime":
                    // Current Date/Time
                    DateTime dateTaken;
                    try {
                        // "now" is matched without regard to case. Any other argument is parsed as
                        // a date using the current culture's rules.
                        if (formatArgs[0].Equals("now", StringComparison.OrdinalIgnoreCase)) {
                            dateTaken = DateTime.Now;
                        }
                        else {
                            dateTaken = DateTime.Parse(formatArgs[0]);
                        }
                    }
                    catch {
                        // If the argument does not parse as a date, 1 January 2000 is used. A bad
                        // or missing format falls back to the short date "d".
                        dateTaken = new DateTime(2000, 1, 1);
                    }
                    
                    // The format comes from the second argument. "<DateTime,now>" has none, so it
                    // falls back to "d".
                    try {
                        returnValue = dateTaken.ToString(formatArgs[1]);
                    }
                    catch {
                        returnValue = dateTaken.ToString("d");
                    }
                    break;
                // The counter lives on this instance and keeps going across calls until
                // ResetAutoCount is called. It is padded to three digits, so 7 gives "007", while
                // 1000 stays "1000".
                case "AutoNumber":
                    // Auto Increment
                    if (autoIncrement == -1) {
                        try {
                            // Only the first AutoNumber after a reset reads its argument. A
                            // missing or non-numeric argument starts the count at 1.
                            autoIncrement = Convert.ToInt32(formatArgs[0]);
                        }
                        catch {
                            autoIncrement = 1;
                        }
                    }
                    else {
                        // Later calls ignore the argument. "<AutoNumber,5>" on three photos gives
                        // "005", "006" and "007".
                        autoIncrement++;
                    }

                    returnValue = autoIncrement.ToString("000");
                    break;
                // The band thresholds are compared against photoInfo.MegaPixels. For example, 3.1
                // MP gives width "8" and, through PrintHeight, height "10", so the "Print Size"
                // template becomes "Printable at 8'' x 10''".
                case "PrintWidth":
                    // Print Width
                    float mp = photoInfo.MegaPixels;
                    
                    // Megapixel bands map to print sizes: under 1 MP gives 4x6, under 2.5 MP gives
                    // 5x7, under 3.5 MP gives 8x10, and anything larger gives 11x14. PrintHeight
                    // uses the same bands.
                    if (mp < 1) {
                        returnValue = "4";
                    }
                    else if (mp < 2.5) {
                        returnValue = "5";
                    }
                    else if (mp < 3.5) {
                        returnValue = "8";
                    }
                    else if (mp < 4.5) {
                        returnValue = "11";
                    }
                    else {
                        returnValue = "11";
                    }
                    break;
                case "PrintHeight":
                    // Print Height
                    mp = photoInfo.MegaPixels;
                    
                    if (mp < 1) {
                        returnValue = "6";
                    }
                    else if (mp < 2.5) {
                        returnValue = "7";
                    }
                    else if (mp < 3.5) {
                        returnValue = "10";
                    }
                    else if (mp < 4.5) {
                        returnValue = "14";
                    }
                    else {
                        returnValue = "14";
                    }
                    break;
                case "Width":
                    // Width
                    returnValue = photoInfo.Width.ToString();
                    break;
                case "Height":
                    // Height
                    returnValue = photoInfo.Height.ToString();
                    break;
                case "Megapixels":
                    // Megapixels
                    returnValue = Utility.MegaPixelsString(photoInfo.Width, photoInfo.Height);
                    break;
                case "CameraModel":
                    // Camera Model
                    returnValue = photoInfo.CameraModel;
                    break;
                case "CameraManufacturer":
                    // Camera Manufacturer
                    returnValue = photoInfo.CameraManufacturer;
                    break;
                case "ExposureTime":
                    // Exposure Time
                    returnValue = photoInfo.ExposureTime;
                    break;
                case "ISOSpeed":
                    // ISO Speed
                    returnValue = photoInfo.ISOSpeed;
                    break;
                case "FNumber":
                    // F Number
                    returnValue = photoInfo.FNumber;
                    break;
                case "FlashFired":
                    // FlashFired
                    returnValue = photoInfo.FlashFired;
                    break;
                case "DPI":
                    // DPI
                    returnValue = photoInfo.DPI;
                    break;
                case "ColorSpace":
                    // ColorSpace
                    returnValue = photoInfo.ColorSpace;
                    break;
                case "Orientation":
                    // Orientation
                    returnValue = photoInfo.Orientation;
                    break;
                case "FocalLength":
                    // Focal Length
                    returnValue = photoInfo.CameraFocalLength;
                    break;
                default:
                    returnValue = "";
                    break;
            }
             
           return returnValue;
        }
    }
}
