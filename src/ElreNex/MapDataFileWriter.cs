using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using Utils;
using Utils.MessageBoxExLib;

namespace ElreNex
{
    public static partial class MapDataFileWriter
    {
        /// <summary>
        /// Install root, always ending in a backslash, which is put in front of every relative path
        /// the helpers build.
        /// </summary>
        private static string RootFolder;
        private static string MapName;
        /// <summary>
        /// Accumulates "- ..." error lines from the helpers; WriteFiles resets it and trims it into
        /// the report.
        /// </summary>
        private static string Errors;
        /// <summary>
        /// One line per file actually written, copied or moved, shown in the report; it is reset at
        /// the start of each WriteFiles run.
        /// </summary>
        private static string FilesPlaced;
        /// <summary>
        /// Form whose thread runs the dialogs shown through Invoke.
        /// </summary>
        private static Form Parent;
        /// <summary>
        /// Remembered overwrite answer: 0 asks each time, 1 refuses every existing file, 2 sends
        /// every existing file to the Recycle Bin, and 3 backs every existing file up. WriteFiles
        /// does not reset it, so an apply-to-all choice also holds for later runs.
        /// </summary>
        private static int Overwrite;
        /// <summary>
        /// Label put in front of paths in the report and in prompts; it is only assigned on the
        /// custom-root branch of GetRootFolder.
        /// </summary>
        private static string RootName;

        public static string GetRootFolder()
        {
            // A non-null value read from the program's own registry setting takes priority over
            // the installed location.
            object WAFromRegLocation = Form1.ReadFromRegistry(null);
            if (WAFromRegLocation == null)
            {
                // Falls back to the install path recorded under the 32-bit registry view on a
                // 64-bit system; a missing key gives "", which WriteFiles then reports as a
                // missing root.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Activision\Call of Duty WAW");
                if (key == null)
                    return "";
                // A missing InstallPath value gives null, which Convert.ToString turns into "",
                // and the next check keeps that as "".
                string path = Convert.ToString(key.GetValue("InstallPath", null));
                key.Close();
                if (string.IsNullOrWhiteSpace(path))
                    path = "";
                return GetActualDirectoryPath(path);
            }
            else
            {
                RootName = "CustomRoot";
                return GetActualDirectoryPath(Convert.ToString(WAFromRegLocation));
            }
        }

        /// <summary>
        /// Ensures a trailing backslash so names can be joined by plain concatenation, for example
        /// "C:\Game" becomes "C:\Game\" and "C:\Game\" stays unchanged; null, empty and whitespace
        /// input are returned untouched.
        /// </summary>
        public static string GetActualDirectoryPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return path;
            if (path[path.Length - 1] != '\\')
                path = path + '\\';
            return path;
        }

        public static string WriteFiles(MapCreateOptions Options, Form ParentForm)
        {
            // GetRootFolder already normalises its result; passing it through again is harmless
            // because an existing trailing backslash is kept.
            RootFolder = GetActualDirectoryPath(GetRootFolder());
            Parent = ParentForm;
            // An empty or wrong root fails this check; Retry calls WriteFiles again from the
            // start, and Cancel returns null instead of a report.
            if (!Directory.Exists(RootFolder))
            {
                DialogResult RetryOrCancel = DialogResult.None;
                Invoke(() => RetryOrCancel = Messages.Throw(Messages.CouldNotFindRoot, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, "", RootFolder, ""));
                if (RetryOrCancel == DialogResult.Retry)
                    return WriteFiles(Options, ParentForm);
                return null;
            }
            // The converter helper gets the same root, because ConvertFromDDS later looks for its
            // output under RootFolder\raw.
            DDSxIWI.RootFolder = RootFolder;
            MapName = Options.Name;
            Errors = "";
            FilesPlaced = "";
            string ZonePatchDotDotFilesFileLoad = LauncherDotFilesFileDefault.Replace("nazi_zombie_oldtown", MapName);
            try
            {
                // A SubPath beginning with ".." means the mod folder: for MapName "mymap",
                // @"..maps\" becomes "mods\mymap\maps\".
                WriteFile(DotMap, @"..maps\", MapName, ".gsc");
                WriteFile(MapsTable, @"..maps\", "mapsTable", ".csv");
                WriteFile(BlankMain, @"..maps\createfx\", MapName + "_fx", ".gsc");
                WriteFile(CreateArt, @"..maps\createart\", MapName + "_art", ".gsc");
                WriteFile(BlankMain, @"..clientscripts\createfx\", MapName + "_fx", ".csc");
                WriteFile(MainClientscript, @"..clientscripts\", MapName, ".csc");
                WriteFile(AmbientFile, @"..clientscripts\", MapName + "_amb", ".csc");
                WriteFile(ModArena, @"..", "mod", ".arena");
                WriteFile(ModCsv, @"..", "mod", ".csv");
                // The embedded resource is written byte for byte, with no name substitution and no
                // overwrite header.
                WriteBytes(Properties.Resources.DLC3_Weapons, @"..", "DLC3_Weapons", ".iwd");

                WriteFile(ZoneSource, @"zone_source\", MapName, ".csv");
                WriteFile(ZoneSourcePatch, @"zone_source\", MapName + "_patch", ".csv");
                // Both zone_source files and the _patch map and config are written before the
                // options below, because those options extend or replace text inside these files.
                WriteFile(BlankMap, @"map_source\", MapName + "_patch", ".map");

                WriteFile(LaucherConfigFile, @"bin\Launcher\map_settings\", MapName, ".cfg");
                WriteFile(LaucherConfigFilePatch, @"bin\Launcher\map_settings\", MapName + "_patch", ".cfg");
                
                // Replaces every "DISPLAY" in the freshly written mod.arena and mapsTable.csv with
                // the display name; it throws if the file is absent, for example when its
                // overwrite was refused and no copy exists.
                ReplaceInFile(Options.DisplayName, @"..mod.arena", "DISPLAY"); //mod.arena
                ReplaceInFile(Options.DisplayName, @"..maps\mapsTable.csv", "DISPLAY"); //mapsTable.csv

                // A map name without the "nazi_zombie_" prefix also gets a _loadout.gsc, and that
                // script is listed in the .files list.
                if (!MapName.StartsWith("nazi_zombie_"))
                {
                    WriteFile(Loadout, @"..maps\", "_loadout", ".gsc");
                    ZonePatchDotDotFilesFileLoad = ZonePatchDotDotFilesFileLoad + "\nmaps\\_loadout.gsc";
                }
                if (Options.LoadScreen != null)
                {
                    int LoadScreenResult = 0;
                    // ConvertFromDDS returns 0 on success and a code from 1 to 7 otherwise; on
                    // success it has already appended the image, material and material_properties
                    // entries to the .files list through the ref argument.
                    if ((LoadScreenResult = ConvertFromDDS(Options.LoadScreen, "loadscreen_" + MapName, ref ZonePatchDotDotFilesFileLoad)) == 0)
                    {
                        // Inserts the ui_map line directly after the "// Screens" marker in the
                        // zone source; if the marker is missing, ExtendFile throws and the catch
                        // below ends the remaining steps.
                        ExtendFile("ui_map,maps/" + MapName + ".csv", @"zone_source\" + MapName + ".csv", true, "// Screens"); //Zone source
                        ExtendFile("material,loadscreen_" + MapName, @"..mod.csv", true); //mod.csv
                        // The load screen csv goes to mods\<map>\maps\<map>.csv, matching the path
                        // named in the zone source line above.
                        WriteFile(LoadScreenFile, @"..maps\", MapName, ".csv"); //Load screen .csv
                        ZonePatchDotDotFilesFileLoad = ZonePatchDotDotFilesFileLoad + "\nmaps\\" + MapName + ".csv";
                    }
                    else
                        Errors += GetErrorMessage(LoadScreenResult, "loadscreen");
                }
                if (Options.MissionScreen != null)
                {
                    int MissionScreenResult = 0;
                    if ((MissionScreenResult = ConvertFromDDS(Options.MissionScreen, "mission_screen_" + MapName, ref ZonePatchDotDotFilesFileLoad)) == 0)
                        ExtendFile("material,mission_screen_" + MapName, @"..mod.csv", true); //mod.csv
                    else
                        Errors += GetErrorMessage(MissionScreenResult, "missionscreen");
                }
                if (Options.PauseScreen != null)
                {
                    int PauseScreenResult = 0;
                    if ((PauseScreenResult = ConvertFromDDS(Options.PauseScreen, "menu_map_" + MapName, ref ZonePatchDotDotFilesFileLoad)) == 0)
                        ExtendFile("material,menu_map_" + MapName, @"zone_source\" + MapName + ".csv", true); //Zone Source
                    else
                        Errors += GetErrorMessage(PauseScreenResult, "pausescreen");
                }
                if (Options.SoloLoadScreen != null)
                {
                    // Copied, not moved, into the root's main\video folder (this path has no ".."
                    // prefix), renamed to <map>_load with the source file's own extension.
                    MoveFromOutside(Options.SoloLoadScreen, @"main\video\", MapName + "_load", true);
                }
                // The main map file is either the blank map or the other map template; the _patch
                // map is always the blank one.
                if (Options.StartWithBlankMap)
                    WriteFile(BlankMap, @"map_source\", MapName, ".map");
                else
                    WriteFile(SniperboltsMap, @"map_source\", MapName, ".map");
                if (Options.KillOnLeavePlayable)
                {
                    // Each feature appends its code to the end of the map .gsc, then inserts its
                    // caller line right after the first "level thread DLC3_threadCalls2();". That
                    // anchor must exist in the written .gsc or ExtendFile throws.
                    ExtendFile(KLPACode, @"..maps\" + MapName + ".gsc", true); //.gsc
                    ExtendFile(KLPACaller, @"..maps\" + MapName + ".gsc", true, "level thread DLC3_threadCalls2();"); //.gsc
                }
                if (Options.EasyFX)
                {
                    ExtendFile(EasyFXCode, @"..maps\" + MapName + ".gsc", true); //.gsc
                    ExtendFile(EasyFXCaller, @"..maps\" + MapName + ".gsc", true, "level thread DLC3_threadCalls2();"); //.gsc
                }
                // Weather 0 means none; otherwise it is shifted down by one for the script, so 1
                // gives type 0 and 2 gives type 1.
                if (Options.Weather != 0)
                {
                    ExtendFile(WeatherCode, @"..maps\" + MapName + ".gsc", true); //.gsc
                    ExtendFile(WeatherCaller, @"..maps\" + MapName + ".gsc", true, "level thread DLC3_threadCalls2();"); //.gsc
                    // Each line is inserted directly after "// Weather Options", so each new one
                    // sits above the previous. In the file they end up in the order type, sounds,
                    // play_constantly.
                    ExtendFile("\tplay_constantly = " + Convert.ToString(Options.WeatherConstant).ToLower() + ";", @"..maps\" + MapName + ".gsc", true, "// Weather Options"); //.gsc
                    ExtendFile("\tsounds = " + Convert.ToString(Options.WeatherSounds).ToLower() + ";", @"..maps\" + MapName + ".gsc", true, "// Weather Options"); //.gsc
                    ExtendFile("\ttype = " + Convert.ToString(Options.Weather - 1) + "; // 0 = rain, 1 = snow", @"..maps\" + MapName + ".gsc", true, "// Weather Options"); //.gsc
                }
                if (Options.UseConsole)
                {
                    // Each disallowed cheat adds setdvar lines; Trim drops the trailing newline.
                    // For example, only godmode disallowed gives the single line setdvar god "Not
                    // Allowed".
                    string BannedCommands = "";
                    if (!Options.UseGodmode)
                        BannedCommands = "setdvar god \"Not Allowed\"\n";
                    if (!Options.UseNoclip)
                        BannedCommands += "setdvar noclip \"Not Allowed\"\nsetdvar ufo \"Not Allowed\"\n";
                    if (!Options.UseNotarget)
                        BannedCommands += "setdvar notarget \"Not Allowed\"";
                    BannedCommands = BannedCommands.Trim();
                    // With all three cheats allowed the list is empty, so no menus are written
                    // unless the launch button option needs a main menu.
                    if (!string.IsNullOrWhiteSpace(BannedCommands))
                    {
                        string NewMainMenu = MainMenu.Replace("// DISABLE CONSOLE CHANGE", BannedCommands);
                        if (Options.MainMenuLaunchButton)
                            NewMainMenu = NewMainMenu.Replace(MenuFileSolomenuLine, NewMenuFileSolomenuLine.Replace("ZombieOldtown", Options.DisplayName).Replace("nazi_zombie_oldtown", MapName));
                        WriteFile(NewMainMenu, @"raw\ui\", "main", ".menu");
                        WriteFile(BriefingMenu.Replace("// DISABLE CONSOLE CHANGE", BannedCommands), @"raw\ui\", "briefing", ".menu");
                        // In the console branch the option marker is removed outright, while the
                        // no-console branch below leaves "//" in its place.
                        WriteFile(OptionsMenu.Replace("// DISABLE CONSOLE CHANGE", BannedCommands).Replace("// DISABLE CONSOLE OPTION //", ""), @"raw\ui\", "options_game_pc", ".menu");
                        ExtendFile(ModCsvMenuFileExtends, @"..mod.csv", true); //mod.csv
                    }
                    else if (Options.MainMenuLaunchButton)
                        WriteFile(MainMenu.Replace(MenuFileSolomenuLine, NewMenuFileSolomenuLine.Replace("ZombieOldtown", Options.DisplayName).Replace("nazi_zombie_oldtown", MapName)), @"raw\ui\", "main", ".menu");
                }
                else
                {
                    // Without the console, every menu gets setdvar monkeytoy "1" at the marker,
                    // and the main menu always gets the launch line.
                    WriteFile(MainMenu.Replace("// DISABLE CONSOLE CHANGE", "setdvar monkeytoy \"1\"").Replace(MenuFileSolomenuLine, NewMenuFileSolomenuLine.Replace("ZombieOldtown", Options.DisplayName).Replace("nazi_zombie_oldtown", MapName)), @"raw\ui\", "main", ".menu");
                    WriteFile(BriefingMenu.Replace("// DISABLE CONSOLE CHANGE", "setdvar monkeytoy \"1\""), @"raw\ui\", "briefing", ".menu");
                    WriteFile(OptionsMenu.Replace("// DISABLE CONSOLE CHANGE", "setdvar monkeytoy \"1\"").Replace("// DISABLE CONSOLE OPTION //", "//"), @"raw\ui\", "options_game_pc", ".menu");
                    ExtendFile(ModCsvMenuFileExtends, @"..mod.csv", true); //mod.csv
                }
                // Written last so that it contains every entry added by the loadout, image and
                // load screen steps above.
                WriteFile(ZonePatchDotDotFilesFileLoad, @"..", MapName, ".files"); //Zone .files file
            }
            catch (Exception)
            {
                Errors += "- An unknown error occoured while writing this map's files. This is probably because this program ";
                Errors += "does not have proper rights to modify, create, or delete files.\n";
            }
            Errors = Errors.Trim();
            FilesPlaced = FilesPlaced.Trim();
            string Totals = "";
            if (string.IsNullOrWhiteSpace(FilesPlaced))
                Totals = "No files were placed.";
            else
                Totals = "The following files were placed:\n" + FilesPlaced;
            // The report is the file list or "No files were placed.", then three newlines, then
            // the error list or "No errors occoured.".
            if (string.IsNullOrWhiteSpace(Errors))
                Totals += "\n\n\nNo errors occoured.";
            else
                Totals += "\n\n\nThe following errors occoured:\n" + Errors;
            return Totals;
        }

        /// <summary>
        /// Returns true when the caller may write to RootFolder+FileToCheck, having removed any
        /// existing file first, and false when it must skip. OverwritePrependComments is filled
        /// only when an existing file was removed, and holds a header for WriteFile to put in front
        /// of the text.
        /// </summary>
        private static bool AskForOverwrite(string FileToCheck, out string OverwritePrependComments)
        {
            OverwritePrependComments = null;
            string PathOfFile = RootFolder + FileToCheck;
            if (File.Exists(PathOfFile))
            {
                // The stored answer from an earlier apply-to-all choice is used first, so no
                // dialog appears for modes 1 to 3.
                if (Overwrite == 1)
                {
                    Errors += "- You did not allow " + RootName + @"\" + FileToCheck + " to be written. ";
                    Errors += "This map may not run properly.\n";
                    return false;
                }
                else if (Overwrite == 2)
                {
                    FileSystem.DeleteFile(PathOfFile, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                    // mapsTable.csv gets a "#"-prefixed header and every other file a
                    // "//"-prefixed one, each with the same wording.
                    if (Path.GetFileName(PathOfFile) == "mapsTable.csv")
                        OverwritePrependComments = "# PELVETO Script Placer\r\n" +
                        "# This file overwrited a file on placement. The previous file was sent to the Recycle Bin because you did not choose to backup existing files.\r\n" +
                        "# This line and the two above it can be deleted at any time.";
                    else
                        OverwritePrependComments = "//////// PELVETO Script Placer\r\n" +
                        "// This file overwrited a file on placement. The previous file was sent to the Recycle Bin because you did not choose to backup existing files.\r\n" +
                        "//////// This line and the two above it can be deleted at any time.";
                    return true;
                }
                else if (Overwrite == 3)
                {
                    // Backup name example: "x.gsc" first tries "x.gsc.bak", then "x.gsc.bak1",
                    // "x.gsc.bak2" and so on, until a free name is found.
                    string newfilename = Path.ChangeExtension(PathOfFile, Path.GetExtension(PathOfFile) + ".bak");
                    int newNum = 1;
                    while (File.Exists(newfilename))
                    {
                        newfilename = Path.ChangeExtension(PathOfFile, Path.GetExtension(PathOfFile) + ".bak" + newNum);
                        newNum++;
                    }
                    File.Move(PathOfFile, newfilename);
                    if (Path.GetFileName(PathOfFile) == "mapsTable.csv")
                        OverwritePrependComments = "# PELVETO Script Placer\r\n" +
                        "# This file overwrited a file on placement. The previous file was moved to:\r\n" +
                        "# " + newfilename + "\r\n" +
                        "# This line and the three above it can be deleted at any time.";
                    else
                        OverwritePrependComments = "//////// PELVETO Script Placer\r\n" +
                        "// This file overwrited a file on placement. The previous file was moved to:\r\n" +
                        "// " + newfilename + "\r\n" +
                        "//////// This line and the three above it can be deleted at any time.";
                    return true;
                }
                MBEHResult Result = null;
                // Blocks until the user answers; the ApplyToAll flag of the result decides whether
                // the answer is stored in Overwrite.
                Invoke(() => Result = MessageBoxExHelper.Show("The file at\n" + RootName + @"\" + FileToCheck + "\nneeds to be overwriten. Overwrite?", "PELVETO Script Placer", "Yes;No;Yes, but save a backup", true, MessageBoxExIcon.Information));
                if (Result.Result == "Result-Yes")
                {
                    // Checked again because the file may have gone while the dialog was open; in
                    // that case it returns true with no header and stores no apply-to-all choice.
                    if (File.Exists(PathOfFile))
                        FileSystem.DeleteFile(PathOfFile, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin, UICancelOption.DoNothing);
                    else
                        return true;
                    if (Result.ApplyToAll)
                        Overwrite = 2;
                    if (Path.GetFileName(PathOfFile) == "mapsTable.csv")
                        OverwritePrependComments = "# PELVETO Script Placer\r\n" +
                        "# This file overwrited a file on placement. The previous file was sent to the Recycle Bin because you did not choose to backup existing files.\r\n" +
                        "# This line and the two above it can be deleted at any time.";
                    else
                        OverwritePrependComments = "//////// PELVETO Script Placer\r\n" +
                        "// This file overwrited a file on placement. The previous file was sent to the Recycle Bin because you did not choose to backup existing files.\r\n" +
                        "//////// This line and the two above it can be deleted at any time.";
                    return true;
                }
                else if (Result.Result == "Result-Yes, but save a backup")
                {
                    if (!File.Exists(PathOfFile))
                        return true;
                    string newfilename = Path.ChangeExtension(PathOfFile, Path.GetExtension(PathOfFile) + ".bak");
                    int newNum = 1;
                    while (File.Exists(newfilename))
                    {
                        newfilename = Path.ChangeExtension(PathOfFile, Path.GetExtension(PathOfFile) + ".bak" + newNum);
                        newNum++;
                    }
                    File.Move(PathOfFile, newfilename);
                    if (Result.ApplyToAll)
                        Overwrite = 3;
                    if (Path.GetFileName(PathOfFile) == "mapsTable.csv")
                        OverwritePrependComments = "# PELVETO Script Placer\r\n" +
                        "# This file overwrited a file on placement. The previous file was moved to:\r\n" +
                        "# " + newfilename + "\r\n" +
                        "# This line and the three above it can be deleted at any time.";
                    else
                        OverwritePrependComments = "//////// PELVETO Script Placer\r\n" +
                        "// This file overwrited a file on placement. The previous file was moved to:\r\n" +
                        "// " + newfilename + "\r\n" +
                        "//////// This line and the three above it can be deleted at any time.";
                    return true;
                }
                else
                {
                    Errors += "- You did not allow " + RootName + @"\" + FileToCheck + " to be written. ";
                    Errors += "This map may not run properly.\n";
                    if (Result.ApplyToAll)
                        Overwrite = 1;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true to go on with a conversion and false to skip it, which ConvertFromDDS turns
        /// into code 7; when no "converter" process exists it returns true without asking.
        /// </summary>
        private static bool CheckForConverterRunning()
        {
            Process[] isRunning = Process.GetProcessesByName("converter");
            if (isRunning.Length > 0)
            {
                MBEHResult Result = null;
                Invoke(() => Result = MessageBoxExHelper.Show("Converter.exe, from the mod tools (used to convert images and other things), appears to already be running, which it does not allow. What would you like to do?", "PELVETO Script Placer", "Continue anyways;Don't compile this image;Close converter.exe and convert", false, MessageBoxExIcon.Question));
                switch (Result.Result)
                {
                    case "Result-Continue anyways": //Try to continue as usual
                        //All was good, return true
                        return true;
                    case "Result-Don't compile this image": //Don't put in the image
                        return false;
                    case "Result-Close converter.exe and convert": //Kill converter.exe and try to continue
                        // The process list is read again after the dialog, because it may have
                        // changed while the user decided.
                        isRunning = Process.GetProcessesByName("converter");
                        foreach (Process convert in isRunning)
                        {
                            // Each instance is killed and waited on, so that the conversion starts
                            // only after they have all exited.
                            convert.Kill();
                            convert.WaitForExit();
                        }
                        //All was good, return true
                        return true;
                    // An unrecognised answer falls through to the return false below.
                    default:
                        break;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Places an existing file from anywhere under RootFolder+SubPath, moving it by default or
        /// copying it when Copy is true; a refused overwrite returns silently.
        /// </summary>
        private static void MoveFromOutside(string OutsideFile, string SubPath, string RenameTo = null, bool Copy = false)
        {
            // Same ".." mapping as WriteFile: "..images\" becomes "mods\<MapName>\images\".
            if (SubPath.Substring(0, 2) == "..")
                SubPath = "mods\\" + MapName + "\\" + SubPath.Substring(2);
            Directory.CreateDirectory(RootFolder + SubPath);
            string OverwritePrependComments;
            // RenameTo replaces the file's name and keeps its extension. The overwrite check and
            // the FilesPlaced line use the name written.
            string toCopyFile = Path.GetFileName(OutsideFile);
            if (RenameTo != null)
                toCopyFile = RenameTo + Path.GetExtension(OutsideFile);
            if (!AskForOverwrite(SubPath + toCopyFile, out OverwritePrependComments))
                return;
            FilesPlaced += RootName + "\\" + SubPath + toCopyFile + "\n";
            if (Copy)
                File.Copy(OutsideFile, RootFolder + SubPath + toCopyFile);
            else
                File.Move(OutsideFile, RootFolder + SubPath + toCopyFile);
        }

        /// <summary>
        /// Creates the folder, asks about overwriting, then writes the overwrite header (if any),
        /// three newlines, and Text with each occurrence of the template map name replaced by
        /// MapName.
        /// </summary>
        private static void WriteFile(string Text, string SubPath, string Name, string Extension)
        {
            if (SubPath.Substring(0, 2) == "..")
                SubPath = "mods\\" + MapName + "\\" + SubPath.Substring(2);
            Directory.CreateDirectory(RootFolder + SubPath);
            string OverwritePrependComments;
            if (!AskForOverwrite(SubPath + Name + Extension, out OverwritePrependComments))
                return;
            // The file is recorded as placed before the write, so a failing write still appears in
            // the list, while the catch in WriteFiles adds its generic error.
            FilesPlaced += RootName + "\\" + SubPath + Name + Extension + "\n";
            string FileText = "";
            if (OverwritePrependComments != null)
                FileText = OverwritePrependComments + "\n\n\n";
            FileText = FileText + Text.Replace("nazi_zombie_oldtown", MapName);
            File.WriteAllText(RootFolder + SubPath + Name + Extension, FileText);
        }

        /// <summary>
        /// Same folder and overwrite steps as WriteFile, but writes raw bytes, so no name
        /// substitution or header is applied.
        /// </summary>
        private static void WriteBytes(byte[] Bytes, string SubPath, string Name, string Extension)
        {
            if (SubPath.Substring(0, 2) == "..")
                SubPath = "mods\\" + MapName + "\\" + SubPath.Substring(2);
            Directory.CreateDirectory(RootFolder + SubPath);
            string OverwritePrependComments;
            if (!AskForOverwrite(SubPath + Name + Extension, out OverwritePrependComments))
                return;
            FilesPlaced += RootName + "\\" + SubPath + Name + Extension + "\n";
            File.WriteAllBytes(RootFolder + SubPath + Name + Extension, Bytes);
        }

        /// <summary>
        /// Adds Text to an existing file, either appended at the end or inserted right after the
        /// first match of the after marker, preceded by "\n" when AutoNewLine is set. Example: a
        /// marker found at index 100 with length 10 puts "\n"+Text at index 110.
        /// </summary>
        private static void ExtendFile(string Text, string FilePath, bool AutoNewLine = true, string after = null)
        {
            if (FilePath.Substring(0, 2) == "..")
                FilePath = "mods\\" + MapName + "\\" + FilePath.Substring(2);
            FilePath = RootFolder + FilePath;
            // A missing target or marker throws a plain Exception, which WriteFiles catches and
            // reports with its generic message.
            if (!File.Exists(FilePath))
                throw new Exception();
            string newLine = "";
            if (AutoNewLine)
                newLine = "\n";
            if (after == null)
                File.AppendAllText(FilePath, newLine + Text);
            else
            {
                string fixThis = File.ReadAllText(FilePath);
                int spot = fixThis.IndexOf(after);
                if (spot == -1)
                    throw new Exception();
                File.WriteAllText(FilePath, fixThis.Insert(spot + after.Length, newLine + Text));
            }
        }

        /// <summary>
        /// Replaces every occurrence of ToReplace with Text in a file under the root, using the
        /// same ".." mapping, and throws if the file does not exist.
        /// </summary>
        private static void ReplaceInFile(string Text, string FilePath, string ToReplace)
        {
            if (FilePath.Substring(0, 2) == "..")
                FilePath = "mods\\" + MapName + "\\" + FilePath.Substring(2);
            FilePath = RootFolder + FilePath;
            if (!File.Exists(FilePath))
                throw new Exception();
            File.WriteAllText(FilePath, File.ReadAllText(FilePath).Replace(ToReplace, Text));
        }

        /// <summary>
        /// Converts an image to the game's image, material and material_properties files and moves
        /// them into the mod folder. It returns 0 on success, 7 when the converter check declines,
        /// and 5 when the outputs are missing or a move fails; any other non-zero code from
        /// ConvertToIWI is passed through unchanged.
        /// </summary>
        private static int ConvertFromDDS(string FilePath, string OutputName, ref string DotDotsFile)
        {
            if (!CheckForConverterRunning())
                return 7;
            int Result = 0;
            if ((Result = DDSxIWI.ConvertToIWI(FilePath, OutputName)) == 0)
            {
                // The converter leaves its results under RootFolder\raw; all three must exist
                // before any of them are moved.
                string convertedIWIFile = RootFolder + @"raw\images\" + OutputName + ".iwi";
                string convertedMaterialFile = RootFolder + @"raw\materials\" + OutputName;
                string convertedMaterialPropertiesFile = RootFolder + @"raw\material_properties\" + OutputName;
                if (File.Exists(convertedIWIFile) && File.Exists(convertedMaterialFile) && File.Exists(convertedMaterialPropertiesFile))
                {
                    try
                    {
                        // Moved, not copied, so the raw copies are removed. A refused overwrite
                        // here leaves that raw file in place, but the .files entries below are
                        // still added.
                        MoveFromOutside(convertedIWIFile, @"..images\");
                        MoveFromOutside(convertedMaterialFile, @"..materials\");
                        MoveFromOutside(convertedMaterialPropertiesFile, @"..material_properties\");
                        DotDotsFile = DotDotsFile + "\nimages\\" + OutputName + ".iwi";
                        DotDotsFile = DotDotsFile + "\nmaterials\\" + OutputName;
                        DotDotsFile = DotDotsFile + "\nmaterial_properties\\" + OutputName;
                        // Resets the converter and then pauses for 750 ms before reporting
                        // success.
                        DDSxIWI.Reset();
                        System.Threading.Thread.Sleep(750);
                    }
                    catch (Exception)
                    {
                        return 5;
                    }
                }
                else
                    return 5;
            }
            else
                return Result;
            return 0;
        }

        /// <summary>
        /// Returns a report line for codes 1 to 7 when Type is one of the three screen types; any
        /// other code or Type gives "", which adds nothing to Errors.
        /// </summary>
        private static string GetErrorMessage(int ErrorNum, string Type)
        {
            if (Type == "loadscreen" || Type == "missionscreen" || Type == "pausescreen")
            {
                switch (ErrorNum)
                {
                    case 1:
                        return "- The " + Type + " failed to load because the DDS/TGA to IWI converter was already working on something.\n";
                    case 2:
                        return "- The " + Type + " failed to load because the specified DDS/TGA file dosn't exist.\n";
                    case 3:
                        return "- The " + Type + " failed to load because the specified file was not a DDS or TGA type.\n";
                    case 4:
                        return "- The " + Type + " failed to load because an unknown error occoured.\n";
                    case 5:
                        return "- The " + Type + " failed to load because it did not convert properly or this program did not " +
                            "have the rights to move files properly.\n";
                    case 6:
                        return "- The " + Type + " failed to load because PELVETO Script Placer could not find the cod5 root folder.\n";
                    case 7:
                        return "- The " + Type + " failed to load because converter.exe was already running.\n";
                }
            }
            return "";
        }

        /// <summary>
        /// Runs the delegate on Parent's thread with Control.Invoke and waits for it to finish; any
        /// exception, including one thrown inside the delegate, is swallowed, leaving the caller's
        /// result variable at its starting value.
        /// </summary>
        private static void Invoke(System.Action invoke)
        {
            try
            {
                Parent.Invoke(new MethodInvoker(() => invoke()));
            }
            catch (Exception)
            {
            }
        }

        #region Files

        #region Backend Files
        /// <summary>
        /// Caller lines are inserted after the thread-call marker in the map .gsc, and the matching
        /// Code text is appended to the end of that file.
        /// </summary>
        public static string KLPACaller;
        private static string KLPACode;
        #endregion Backend Files

        #region Easy FX .gsc Files
        public static string EasyFXCaller;
        private static string EasyFXCode;
        #endregion Easy FX Files

        #region Weather .gsc files
        public static string WeatherCaller;
        private static string WeatherCode;
        #endregion Weather Files

        #region Raw Files
        /// <summary>
        /// Menu and script templates; the three menus contain the console marker that WriteFiles
        /// replaces, and OptionsMenu also contains the option marker.
        /// </summary>
        private static string BriefingMenu;
        private static string MainMenu;
        private static string OptionsMenu;
        private static string Loadout;
        #endregion Raw Files

        #region Single Lines
        /// <summary>
        /// MenuFileSolomenuLine must match a line of MainMenu exactly for the launch-button
        /// replacement to take effect.
        /// </summary>
        private static string MenuFileSolomenuLine;
        private static string NewMenuFileSolomenuLine;
        /// <summary>
        /// Text appended to mod.csv whenever menu files are written.
        /// </summary>
        private static string ModCsvMenuFileExtends;
        #endregion Single Lines

        #region Paths
        /// <summary>
        /// Whole-file templates written by WriteFiles, each later passed through WriteFile's map
        /// name substitution.
        /// </summary>
        private static string BlankMap;
        private static string SniperboltsMap;
        private static string ZoneSource;
        private static string ZoneSourcePatch;
        private static string ModCsv;
        private static string ModArena;
        private static string MapsTable;
        private static string AmbientFile;
        private static string MainClientscript;
        private static string BlankMain;
        private static string CreateArt;
        private static string DotMap;
        private static string LoadScreenFile;
        private static string LaucherConfigFile;
        private static string LaucherConfigFilePatch;
        /// <summary>
        /// Starting content of the .files list built in WriteFiles.
        /// </summary>
        private static string LauncherDotFilesFileDefault;
        #endregion Paths
        #endregion Files
    }
}
