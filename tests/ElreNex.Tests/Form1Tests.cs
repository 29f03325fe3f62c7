/*
 * Drives Form1 through TestRoot's Get, Set and Call helpers, which reach its members by name. The
 * tests cover the title and menus, the game-path choice kept between windows, refusing to close
 * while a map is written, refusing to create a map while a launcher process runs, and the map-name
 * rules. Each window is disposed at the end of its block, except where the form must close itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ElreNex.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void StartsWithItsMenuAndFollowsTheStoredGamePath()
        {
            using (TestRoot Root = new TestRoot())
            using (Form1 Window = new Form1())
            {
                Assert.Equal("PELVETO Script Placer - Create New Map", Window.Text);
                Assert.Same(TestRoot.Get<MainMenu>(Window, "WindowMenu"), Window.Menu);
                Assert.Equal(new[] { "Script Placer", "Options" }, new[] { Window.Menu.MenuItems[0].Text, Window.Menu.MenuItems[1].Text });
                MenuItem UseCustom = TestRoot.Get<MenuItem>(Window, "Menu_Options_UseCustom");
                MenuItem UseDefault = TestRoot.Get<MenuItem>(Window, "Menu_Options_UseDefault");
                // Inside a TestRoot the custom path is the checked choice; clicking the default
                // choice must swap the checks.
                Assert.True(UseCustom.Checked);
                Assert.False(UseDefault.Checked);

                UseDefault.PerformClick();

                // Choosing the default path removes the app's key under HKEY_CURRENT_USER, so
                // OpenSubKey returns null for it.
                Assert.Null(Registry.CurrentUser.OpenSubKey(TestRoot.AppKey));
                Assert.False(UseCustom.Checked);
                Assert.True(UseDefault.Checked);
            }
            // This window is made after the TestRoot is disposed and still starts on the default
            // choice, so the choice is read back from what the menu click stored.
            using (Form1 Window = new Form1())
            {
                Assert.True(TestRoot.Get<MenuItem>(Window, "Menu_Options_UseDefault").Checked);
            }
        }

        [Fact]
        public void ClosingIsRefusedWhileAMapIsWritten()
        {
            // Not in a using block: the test checks that the form disposes itself once closing is
            // allowed.
            Form1 Window = new Form1();
            Window.Show();
            // With RunningCreator true, a map counts as being written, and the Close menu item
            // must leave the form open.
            TestRoot.Set(Window, "RunningCreator", true);
            TestRoot.Get<MenuItem>(Window, "Menu_ScriptPlacer_Close").PerformClick();
            Assert.False(Window.IsDisposed);

            TestRoot.Set(Window, "RunningCreator", false);
            // After the flag is cleared, the Cancel button closes the form, and closing a shown
            // form disposes it.
            TestRoot.Get<Button>(Window, "CancelBtn").PerformClick();
            Assert.True(Window.IsDisposed);
        }

        [Fact]
        public void CreatesNothingWhileTheLauncherRuns()
        {
            using (TestRoot Root = new TestRoot())
            using (Form1 Window = new Form1())
            {
                string Launcher = Root.PathOf("Launcher");
                // /bin/sleep is copied into the root under the name Launcher, so a process of that
                // name runs for up to 30 seconds while CreateMap is called.
                File.Copy("/bin/sleep", Launcher);
                using (Process Running = Process.Start(Launcher, "30"))
                {
                    TestRoot.Get<TextBox>(Window, "NameTextBox").Text = "zm_test";
                    TestRoot.Call(Window, "CreateMap");
                    // The process is killed and awaited inside the block so it does not outlive
                    // the test.
                    Running.Kill();
                    Running.WaitForExit();
                }
                // No mods folder means CreateMap returned before writing anything.
                Assert.False(Directory.Exists(Root.PathOf("mods")));
            }
        }

        [Theory]
        [InlineData("nazi_zombie_test-2", null)]
        [InlineData("  ", "Name is blank.")]
        [InlineData("zombie_", "Last character is not a letter or digit.")]
        [InlineData("zombie map", "Contains a character other then a letter, digit, -, or _")]
        [InlineData("MP_Test", "Name cannot end with '_patch' or '_load', and cannot begin with 'localized_' or 'mp_'")]
        [InlineData("Town_LOAD", "Name cannot end with '_patch' or '_load', and cannot begin with 'localized_' or 'mp_'")]
        [InlineData("Common", "Name cannot be:")]
        public void MapNameRules(string Name, string Message)
        {
            using (Form1 Window = new Form1())
            {
                // The second argument is written back by HasIncorrectName through the array passed
                // to the call, so Arguments[1] holds the message afterwards.
                object[] Arguments = { Name, null };
                bool Incorrect = (bool)TestRoot.Call(Window, "HasIncorrectName", Arguments);
                Assert.Equal(Message != null, Incorrect);
                Assert.StartsWith(Message ?? "", (string)Arguments[1]);
            }
        }
    }
}
