/*
 * Checks which files MapDataFileWriter.WriteFiles places under the game root and what they hold,
 * both through Form1's CreateMap and by calling WriteFiles directly with options from NewOptions.
 * The tests cover the per-map loadout, how the console and cheat options decide which menus are
 * written, a blank or tutorial map start, extra script sections, the answers to the overwrite
 * question, and a stored root that does not exist. The static Overwrite field is set by name to
 * answer every existing-file question at once. Each test that changes it puts it back to 0 in a
 * finally block, so a failing assert cannot leave it set for later tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using Xunit;

namespace ElreNex.Tests
{
    public class MapDataFileWriterTests
    {
        /// <summary>
        /// Paths, relative to the game root, that every zm_test map gets. _loadout.gsc is among
        /// them only because the name does not start with nazi_zombie.
        /// </summary>
        static readonly string[] CommonFiles =
        {
            @"mods\zm_test\maps\zm_test.gsc", @"mods\zm_test\maps\mapsTable.csv", @"mods\zm_test\maps\createfx\zm_test_fx.gsc",
            @"mods\zm_test\maps\createart\zm_test_art.gsc", @"mods\zm_test\clientscripts\createfx\zm_test_fx.csc",
            @"mods\zm_test\clientscripts\zm_test.csc", @"mods\zm_test\clientscripts\zm_test_amb.csc", @"mods\zm_test\mod.arena",
            @"mods\zm_test\mod.csv", @"mods\zm_test\DLC3_Weapons.iwd", @"mods\zm_test\maps\_loadout.gsc", @"mods\zm_test\zm_test.files",
            @"zone_source\zm_test.csv", @"zone_source\zm_test_patch.csv", @"map_source\zm_test_patch.map", @"map_source\zm_test.map",
            @"bin\Launcher\map_settings\zm_test.cfg", @"bin\Launcher\map_settings\zm_test_patch.cfg",
        };
        /// <summary>
        /// Menus written when the console is disabled; the CreateMap test expects them in addition
        /// to the common files.
        /// </summary>
        static readonly string[] Menus = { @"raw\ui\main.menu", @"raw\ui\briefing.menu", @"raw\ui\options_game_pc.menu" };

        /// <summary>
        /// Runs WriteFiles for a window that was never shown, so no dialog can open: each one is
        /// answered as if it had been closed.
        /// </summary>
        public static string WriteFiles(MapCreateOptions Options)
        {
            // The parent form is disposed once WriteFiles returns. The summary string, or null
            // when nothing could be written, is passed back unchanged.
            using (Form Parent = new Form())
                return MapDataFileWriter.WriteFiles(Options, Parent);
        }

        public static MapCreateOptions NewOptions(string Name)
        {
            // Defaults for most tests: every console and cheat switch on, a blank map start, and
            // no screens, weather or extra scripts. With these values no raw folder is written at
            // all.
            return new MapCreateOptions { Name = Name, DisplayName = "Test Town", UseConsole = true, UseGodmode = true, UseNoclip = true, UseNotarget = true, StartWithBlankMap = true };
        }

        [Fact]
        public void CreatesTheMapFromTheWindow()
        {
            using (TestRoot Root = new TestRoot())
            using (Form1 Window = new Form1())
            {
                TestRoot.Get<TextBox>(Window, "NameTextBox").Text = "zm_test";
                TestRoot.Get<TextBox>(Window, "DisplayNameTextBox").Text = "Test Town";
                // Checking CheckDisableConsole is what makes the three menu files part of the
                // expected output.
                TestRoot.Get<CheckBox>(Window, "CheckDisableConsole").Checked = true;

                TestRoot.Call(Window, "CreateMap");

                foreach (string RootedPath in CommonFiles.Concat(Menus))
                    Assert.True(File.Exists(Root.PathOf(RootedPath)), RootedPath);
                Assert.Contains("longname\t\"Test Town\"", Root.Read(@"mods\zm_test\mod.arena"));
                Assert.Contains("zm_test,Test Town", Root.Read(@"mods\zm_test\maps\mapsTable.csv"));
                Assert.Contains("text \"Test Town\"", Root.Read(@"raw\ui\main.menu"));
                Assert.Contains("exec \"devmap zm_test\"", Root.Read(@"raw\ui\main.menu"));
                Assert.Contains("menufile,ui/options_game_pc.menu", Root.Read(@"mods\zm_test\mod.csv"));
                Assert.Contains("iwmap 4", Root.Read(@"map_source\zm_test.map"));
                // Every written file except .iwd archives is read as text and must not contain
                // "oldtown" in any letter case.
                foreach (string Written in Directory.GetFiles(Root.Folder, "*", SearchOption.AllDirectories).Where(Name => !Name.EndsWith(".iwd")))
                    Assert.DoesNotContain("oldtown", File.ReadAllText(Written).ToLower());
            }
        }

        [Fact]
        public void OnlyMapsWithoutTheZombiePrefixGetTheirOwnLoadout()
        {
            using (TestRoot Root = new TestRoot())
            {
                // The summary lists each placed file with the CustomRoot prefix and ends with the
                // success line when nothing failed.
                string Summary = WriteFiles(NewOptions("zm_test"));
                Assert.EndsWith("No errors occoured.", Summary);
                Assert.Contains(@"CustomRoot\mods\zm_test\maps\_loadout.gsc", Summary);
                // For a name that does not start with nazi_zombie, the .files list ends with the
                // loadout entry.
                Assert.EndsWith("maps\\_loadout.gsc", Root.Read(@"mods\zm_test\zm_test.files"));

                // A nazi_zombie_ name gets neither the _loadout.gsc file nor a line for it in its
                // .files list.
                Assert.EndsWith("No errors occoured.", WriteFiles(NewOptions("nazi_zombie_test")));
                Assert.False(File.Exists(Root.PathOf("mods", "nazi_zombie_test", "maps", "_loadout.gsc")));
                Assert.DoesNotContain("_loadout", Root.Read(@"mods\nazi_zombie_test\nazi_zombie_test.files"));
            }
        }

        [Fact]
        public void ConsoleOptionsDecideWhichMenusAreWritten()
        {
            // Four cases, each in a fresh root: console off with a launch button, console on with
            // every cheat banned, console and cheats on with a launch button, and the plain
            // defaults.
            MapCreateOptions NoConsole = NewOptions("zm_test");
            NoConsole.UseConsole = false;
            NoConsole.MainMenuLaunchButton = true;
            using (TestRoot Root = new TestRoot())
            {
                WriteFiles(NoConsole);
                // With the console off, both main.menu and briefing.menu set monkeytoy to 1, the
                // console item in options_game_pc.menu is commented out with //, and mod.csv
                // points at briefing.menu.
                Assert.Contains("\t\t\tsetdvar monkeytoy \"1\"", Root.Read(@"raw\ui\main.menu"));
                Assert.Contains("\t\t\tsetdvar monkeytoy \"1\"", Root.Read(@"raw\ui\briefing.menu"));
                Assert.Contains("\n//\t\titemDef { name \"console\"", Root.Read(@"raw\ui\options_game_pc.menu"));
                Assert.Contains("menufile,ui/briefing.menu", Root.Read(@"mods\zm_test\mod.csv"));
            }

            MapCreateOptions Banned = NewOptions("zm_test");
            // The chained assignment turns all three cheat switches off at once.
            Banned.UseGodmode = Banned.UseNoclip = Banned.UseNotarget = false;
            using (TestRoot Root = new TestRoot())
            {
                WriteFiles(Banned);
                string MainMenu = Root.Read(@"raw\ui\main.menu");
                // Each banned cheat's dvar is set to "Not Allowed" in main.menu, with a ufo line
                // written next to noclip; the console item stays live because the console is still
                // on.
                Assert.Contains("setdvar god \"Not Allowed\"\nsetdvar noclip \"Not Allowed\"\nsetdvar ufo \"Not Allowed\"\nsetdvar notarget \"Not Allowed\"\n", MainMenu);
                Assert.Contains("open \"menu_solo\"", MainMenu);
                Assert.Contains("setdvar notarget", Root.Read(@"raw\ui\briefing.menu"));
                Assert.Contains("\n\t\titemDef { name \"console\"", Root.Read(@"raw\ui\options_game_pc.menu"));
                // Here mod.csv names main.menu rather than briefing.menu.
                Assert.Contains("menufile,ui/main.menu", Root.Read(@"mods\zm_test\mod.csv"));
            }

            MapCreateOptions Allowed = NewOptions("zm_test");
            Allowed.MainMenuLaunchButton = true;
            using (TestRoot Root = new TestRoot())
            {
                WriteFiles(Allowed);
                Assert.Contains("exec \"devmap zm_test\"", Root.Read(@"raw\ui\main.menu"));
                Assert.Contains("// DISABLE CONSOLE CHANGE", Root.Read(@"raw\ui\main.menu"));
                // With the console on and no cheat banned, only main.menu is written for the
                // launch button: no briefing.menu and no menufile line in mod.csv.
                Assert.False(File.Exists(Root.PathOf("raw", "ui", "briefing.menu")));
                Assert.DoesNotContain("menufile", Root.Read(@"mods\zm_test\mod.csv"));
            }

            using (TestRoot Root = new TestRoot())
            {
                // With no launch button, no ban and the console on, no menu is needed, so not even
                // the raw folder is made.
                WriteFiles(NewOptions("zm_test"));
                Assert.False(Directory.Exists(Root.PathOf("raw")));
            }
        }

        [Fact]
        public void MapStartIsBlankOrTheTutorialPlaceholder()
        {
            using (TestRoot Root = new TestRoot())
            {
                WriteFiles(NewOptions("zm_test"));
                // A blank start leaves the tutorial text out of the main .map file.
                Assert.DoesNotContain("Tutorial", Root.Read(@"map_source\zm_test.map"));

                // A second map in the same root; without a blank start only its main .map gets the
                // tutorial placeholder, while its _patch map stays without it.
                MapCreateOptions Tutorial = NewOptions("zm_other");
                Tutorial.StartWithBlankMap = false;
                WriteFiles(Tutorial);
                Assert.Contains("Fieldmark's Tutorial", Root.Read(@"map_source\zm_other.map"));
                Assert.DoesNotContain("Tutorial", Root.Read(@"map_source\zm_other_patch.map"));
            }
        }

        [Fact]
        public void ScriptsSetByACallerGoIntoTheMapScript()
        {
            MapCreateOptions Options = NewOptions("zm_test");
            // Weather 2 is written as type = 1, snow, with play_constantly = false, so the option
            // value is not copied straight into the script.
            Options.Weather = 2;
            Options.WeatherSounds = true;
            Options.KillOnLeavePlayable = true;
            Options.EasyFX = true;
            using (TestRoot Root = new TestRoot())
            {
                Assert.EndsWith("No errors occoured.", WriteFiles(Options));
                string Script = Root.Read(@"mods\zm_test\maps\zm_test.gsc");
                Assert.Contains("// Weather Options\n\ttype = 1; // 0 = rain, 1 = snow\n\tsounds = true;\n\tplay_constantly = false;\n", Script);
                // Each chosen option adds a thread call right after DLC3_threadCalls2, in the
                // fixed order weather, easy_fx, kill_outside_playable_area, plus the function body
                // further down.
                Assert.Contains("level thread DLC3_threadCalls2();\n\tlevel thread weather();\n\tlevel thread easy_fx();\n\tlevel thread kill_outside_playable_area();\n", Script);
                Assert.Contains("\nweather()\n", Script);
                Assert.Contains("\neasy_fx()\n", Script);
                Assert.Contains("\nkill_outside_playable_area()\n", Script);
            }
        }

        [Fact]
        public void ASecondRunKeepsBackupsOfTheFilesItOverwrites()
        {
            using (TestRoot Root = new TestRoot())
            {
                WriteFiles(NewOptions("zm_test"));
                // With Overwrite 3 every existing file is moved to a backup before being replaced:
                // the second run moves the first run's zm_test.map to .bak, and the third run
                // finds .bak taken and moves the second run's file to .bak1.
                TestRoot.Set(typeof(MapDataFileWriter), "Overwrite", 3);
                try
                {
                    Assert.EndsWith("No errors occoured.", WriteFiles(NewOptions("zm_test")));
                    WriteFiles(NewOptions("zm_test"));
                }
                finally
                {
                    TestRoot.Set(typeof(MapDataFileWriter), "Overwrite", 0);
                }
                Assert.StartsWith("iwmap 4", Root.Read("map_source", "zm_test.map.bak"));
                Assert.StartsWith("//////// PELVETO Script Placer", Root.Read("map_source", "zm_test.map.bak1"));
                // A replaced text file starts with a header naming where the old one went; .csv
                // files such as mapsTable.csv use # for it, while mod.csv uses the // form.
                Assert.StartsWith("//////// PELVETO Script Placer\r\n// This file overwrited a file on placement. The previous file was moved to:\r\n// ", Root.Read(@"mods\zm_test\mod.csv"));
                Assert.Contains("zm_test.map.bak1", Root.Read(@"map_source\zm_test.map"));
                Assert.StartsWith("# PELVETO Script Placer\r\n", Root.Read(@"mods\zm_test\maps\mapsTable.csv"));
                // The binary .iwd archive is backed up in the same numbered way.
                Assert.True(File.Exists(Root.PathOf("mods", "zm_test", "DLC3_Weapons.iwd.bak1")));
            }
        }

        static IEnumerable<Control> Descendants(Control Parent)
        {
            // Depth first with each parent before its children, so buttons come out in the order
            // they were added to their row.
            return Parent.Controls.Cast<Control>().SelectMany(Child => new[] { Child }.Concat(Descendants(Child)));
        }

        [Fact]
        public void TheOverwriteBoxAnswersWithItsButtonAndApplyToAll()
        {
            // The box is built and shown directly, without a parent, so its controls can be
            // clicked from the test.
            using (MessageBoxExForm Box = new MessageBoxExForm("Overwrite?", "PELVETO Script Placer", "Yes;No;Yes, but save a backup", true, MessageBoxExIcon.Information))
            {
                Box.Show();
                Control[] Controls = Descendants(Box).ToArray();
                Assert.Equal(new[] { "Yes", "No", "Yes, but save a backup" }, Controls.OfType<Button>().Select(Item => Item.Text));
                Controls.OfType<CheckBox>().Single(Item => Item.Text == "Apply to all").Checked = true;
                // The last button is the third one, "Yes, but save a backup".
                Controls.OfType<Button>().Last().PerformClick();
                Assert.Equal("Result-Yes, but save a backup", Box.Answer.Result);
                Assert.True(Box.Answer.ApplyToAll);
            }
        }

        [Fact]
        public void ExistingFilesAreKeptOrReplacedAsAnsweredForAll()
        {
            using (TestRoot Root = new TestRoot())
            {
                WriteFiles(NewOptions("zm_test"));
                // The zone file's contents are replaced with user text before the next run, to see
                // whether it survives.
                File.WriteAllText(Root.PathOf("zone_source", "zm_test.csv"), "mine");
                try
                {
                    // Overwrite 1 declines every existing file: the user's zone file is kept, the
                    // summary names it as not allowed, and, since every file of this run existed
                    // from the first run, it starts with the line saying nothing was placed.
                    TestRoot.Set(typeof(MapDataFileWriter), "Overwrite", 1);
                    string Summary = WriteFiles(NewOptions("zm_test"));
                    Assert.Equal("mine", Root.Read(@"zone_source\zm_test.csv"));
                    Assert.Contains("- You did not allow CustomRoot\\zone_source\\zm_test.csv to be written. This map may not run properly.", Summary);
                    Assert.StartsWith("No files were placed.", Summary);

                    // Overwrite 2 replaces files without keeping a backup: each header says the
                    // old file went to the Recycle Bin, and no .bak file exists anywhere under the
                    // root.
                    TestRoot.Set(typeof(MapDataFileWriter), "Overwrite", 2);
                    Assert.EndsWith("No errors occoured.", WriteFiles(NewOptions("zm_test")));
                    Assert.StartsWith("//////// PELVETO Script Placer\r\n// This file overwrited a file on placement. The previous file was sent to the Recycle Bin", Root.Read(@"zone_source\zm_test.csv"));
                    Assert.StartsWith("# PELVETO Script Placer\r\n", Root.Read(@"mods\zm_test\maps\mapsTable.csv"));
                    Assert.Empty(Directory.GetFiles(Root.Folder, "*.bak*", SearchOption.AllDirectories));
                }
                finally
                {
                    TestRoot.Set(typeof(MapDataFileWriter), "Overwrite", 0);
                }
            }
        }

        [Fact]
        public void AMissingRootWritesNothing()
        {
            using (TestRoot Root = new TestRoot())
            {
                // Stores a folder that does not exist as the default value of the app key;
                // WriteFiles then returns null and leaves the test root empty.
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(TestRoot.AppKey).SetValue(null, Root.PathOf("missing"));
                Assert.Null(WriteFiles(NewOptions("zm_test")));
                Assert.Empty(Directory.GetFileSystemEntries(Root.Folder));
            }
        }
    }
}
