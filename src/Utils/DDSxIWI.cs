using System;
using System.Diagnostics;
using System.IO;

namespace Utils
{
    /// <summary>
    /// Has the mod tools' converter.exe, under RootFolder's bin folder, turn a DDS or TGA image into
    /// an IWI with a 2D material in RootFolder's raw folder. ConvertToIWI returns 0 when done, 1 while
    /// an earlier conversion waits for Reset, 2 when the image does not exist, 3 when it is not a
    /// .dds or .tga, 4 on an unknown error and 6 when RootFolder does not exist.
    /// </summary>
    public static class DDSxIWI
    {
        /// <summary>
        /// The game's root folder, ending in a backslash.
        /// </summary>
        public static string RootFolder;
        private static bool Converted = false;

        public static int ConvertToIWI(string Image, string OutputName)
        {
            // The outputs of the last conversion stay in raw\ until the caller moves them and
            // calls Reset.
            if (Converted)
                return 1;
            if (string.IsNullOrWhiteSpace(RootFolder) || !Directory.Exists(RootFolder))
                return 6;
            if (!File.Exists(Image))
                return 2;
            string Extension = Path.GetExtension(Image).ToLower();
            if (Extension != ".dds" && Extension != ".tga")
                return 3;
            try
            {
                // One 2D material, named OutputName, whose colour map is the image.
                Directory.CreateDirectory(RootFolder + @"source_data\");
                string GdtFile = RootFolder + @"source_data\" + OutputName + ".gdt";
                File.WriteAllText(GdtFile, "{\r\n\t\"" + OutputName + "\" ( \"material.gdf\" )\r\n\t{\r\n\t\t\"materialType\" \"2d\"\r\n\t\t\"colorMap\" \"" + Image + "\"\r\n\t}\r\n}\r\n");

                // Process.Start takes the converter's path and folder with this system's separator.
                string BinFolder = (RootFolder + @"bin\").Replace('\\', Path.DirectorySeparatorChar);
                ProcessStartInfo Info = new ProcessStartInfo(BinFolder + "converter.exe", "\"" + GdtFile + "\"");
                Info.WorkingDirectory = BinFolder;
                Info.UseShellExecute = false;
                Info.CreateNoWindow = true;
                using (Process Converter = Process.Start(Info))
                {
                    Converter.WaitForExit();
                    if (Converter.ExitCode != 0)
                        return 4;
                }
                Converted = true;
                return 0;
            }
            catch (Exception)
            {
                return 4;
            }
        }

        /// <summary>
        /// Lets the next image be converted, once the last one's outputs have been moved.
        /// </summary>
        public static void Reset()
        {
            Converted = false;
        }
    }
}
