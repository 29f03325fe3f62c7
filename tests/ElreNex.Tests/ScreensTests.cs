/*
 * Checks how WriteFiles handles screen pictures. Each picture named in MapCreateOptions is
 * converted with a bin\converter.exe copied from the test output folder, placed as an image with a
 * material under the mod folder, and listed in mod.csv, the zone file and the .files list. A solo
 * load video is copied into main\video. Further tests check that a picture the converter cannot
 * read is reported while the next one is still converted, and that Form1 refuses a too-long map
 * name or a missing picture before writing anything.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElreNex.Tests
{
    public class ScreensTests
    {
        /// <summary>
        /// A game root with the converter stand-in at bin\converter.exe.
        /// </summary>
        static TestRoot RootWithConverter()
        {
            TestRoot Root = new TestRoot();
            Directory.CreateDirectory(Root.PathOf("bin"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "converter.exe"), Root.PathOf("bin", "converter.exe"));
            return Root;
        }

        /// <summary>
        /// Writes "DDS " and 124 filler characters, 128 in all, then the file name, so each picture
        /// has different contents that can be traced into the output.
        /// </summary>
        static string Dds(TestRoot Root, string Name)
        {
            return Root.Write("DDS " + new string('x', 124) + Name, "pictures", Name);
        }

        [Fact]
        public void ConvertsMovesAndListsTheScreensAndCopiesTheSoloVideo()
        {
            using (TestRoot Root = RootWithConverter())
            {
                MapCreateOptions Options = MapDataFileWriterTests.NewOptions("zm_test");
                Options.LoadScreen = Dds(Root, "load.dds");
                Options.MissionScreen = Dds(Root, "mission.dds");
                // Eighteen header bytes with the third set to 2, then pixel text, saved with a
                // .tga name.
                Options.PauseScreen = Root.Write("\0\0\x02" + new string('\0', 15) + "pixels", "pictures", "pause.tga");
                Options.SoloLoadScreen = Root.Write("video", "pictures", "intro.bik");

                string Summary = MapDataFileWriterTests.WriteFiles(Options);

                Assert.EndsWith("No errors occoured.", Summary);
                // The expected .iwi is the load picture's bytes behind a four-character IWi
                // header, which shows which picture ended up in which image file.
                Assert.Equal("IWi\x05" + File.ReadAllText(Options.LoadScreen), Root.Read("mods", "zm_test", "images", "loadscreen_zm_test.iwi"));
                Assert.Contains("loadscreen_zm_test", Root.Read("mods", "zm_test", "materials", "loadscreen_zm_test"));
                Assert.Contains("loadscreen_zm_test", Root.Read("mods", "zm_test", "material_properties", "loadscreen_zm_test"));
                // The raw folder exists but holds no files; the converted images end up only under
                // mods.
                Assert.Empty(Directory.GetFiles(Root.PathOf("raw"), "*", SearchOption.AllDirectories));
                // mod.csv lists the load screen's material before the mission screen's.
                Assert.Contains("\nmaterial,loadscreen_zm_test\nmaterial,mission_screen_zm_test", Root.Read("mods", "zm_test", "mod.csv"));
                string Zone = Root.Read("zone_source", "zm_test.csv");
                Assert.Contains("// Screens\nui_map,maps/zm_test.csv", Zone);
                // The zone file starts its screen section with the ui_map line and ends with the
                // menu_map material.
                Assert.EndsWith("\nmaterial,menu_map_zm_test", Zone);
                string Files = Root.Read("mods", "zm_test", "zm_test.files");
                Assert.Contains("\nimages\\loadscreen_zm_test.iwi\nmaterials\\loadscreen_zm_test\nmaterial_properties\\loadscreen_zm_test\nmaps\\zm_test.csv", Files);
                Assert.Contains("\nimages\\menu_map_zm_test.iwi", Files);
                Assert.Equal("levelBackground,loadscreen_zm_test", Root.Read("mods", "zm_test", "maps", "zm_test.csv"));
                // The video is copied unchanged to main\video under the map name plus _load.
                Assert.Equal("video", Root.Read("main", "video", "zm_test_load.bik"));
                Assert.Contains(@"CustomRoot\main\video\zm_test_load.bik", Summary);

                // With Overwrite 3 the second run backs the existing video up as .bak and copies
                // it again, so both hold the same bytes.
                TestRoot.Set(typeof(MapDataFileWriter), "Overwrite", 3);
                try
                {
                    Assert.EndsWith("No errors occoured.", MapDataFileWriterTests.WriteFiles(Options));
                }
                finally
                {
                    TestRoot.Set(typeof(MapDataFileWriter), "Overwrite", 0);
                }
                Assert.Equal("video", Root.Read("main", "video", "zm_test_load.bik.bak"));
                Assert.Equal("video", Root.Read("main", "video", "zm_test_load.bik"));
            }
        }

        [Fact]
        public void AScreenTheConverterCannotReadIsReportedAndTheNextOneStillConverted()
        {
            using (TestRoot Root = RootWithConverter())
            {
                MapCreateOptions Options = MapDataFileWriterTests.NewOptions("zm_test");
                // Plain text with a .dds name fails in the converter; the summary ends with that
                // one error, the mission screen is still converted, and the load screen leaves no
                // image and no mod.csv entry.
                Options.LoadScreen = Root.Write("not an image", "pictures", "load.dds");
                Options.MissionScreen = Dds(Root, "mission.dds");

                string Summary = MapDataFileWriterTests.WriteFiles(Options);

                Assert.EndsWith("The following errors occoured:\n- The loadscreen failed to load because an unknown error occoured.", Summary);
                Assert.True(File.Exists(Root.PathOf("mods", "zm_test", "images", "mission_screen_zm_test.iwi")));
                Assert.False(File.Exists(Root.PathOf("raw", "images", "loadscreen_zm_test.iwi")));
                Assert.DoesNotContain("loadscreen", Root.Read("mods", "zm_test", "mod.csv"));
            }
        }

        [Fact]
        public void TheWindowRefusesATooLongScreenNameOrAMissingFile()
        {
            using (TestRoot Root = RootWithConverter())
            using (Form1 Window = new Form1())
            {
                TestRoot.Get<CheckBox>(Window, "CheckMissionScreen").Checked = true;
                TestRoot.Get<TextBox>(Window, "MScreenTextBox").Text = Dds(Root, "mission.dds");
                // zm_ plus 21 letters is 24 characters and is refused; zm_ plus 20 letters, 23
                // characters, passes the length check and is refused only for the missing picture.
                TestRoot.Get<TextBox>(Window, "NameTextBox").Text = "zm_" + new string('a', 21);
                TestRoot.Call(Window, "CreateMap");
                Assert.False(Directory.Exists(Root.PathOf("mods")));

                TestRoot.Get<TextBox>(Window, "NameTextBox").Text = "zm_" + new string('a', 20);
                TestRoot.Get<TextBox>(Window, "MScreenTextBox").Text = Root.PathOf("pictures", "missing.dds");
                TestRoot.Call(Window, "CreateMap");
                Assert.False(Directory.Exists(Root.PathOf("mods")));
            }
        }
    }
}
