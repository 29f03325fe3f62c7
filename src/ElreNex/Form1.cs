/*
 * Collects the settings for a new map, checks them, and hands them to MapDataFileWriter.WriteFiles
 * as a MapCreateOptions object. OK starts CreateMap on a worker thread, which reads the controls
 * directly and routes each dialog and UI change back through the local Invoke wrapper. The
 * checkbox handlers keep dependent controls enabled or disabled to match their parent option. The
 * Options menu stores a custom game path as the default value of a per-user registry key, and its
 * presence decides which menu item is checked at startup. RunningCreator blocks the form from
 * closing while files are being written.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;

namespace ElreNex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Worker thread created anew on each OK click; nothing here joins or aborts it.
        /// </summary>
        Thread MapCreatorThread;
        /// <summary>
        /// Set only by CreateMap around the file-writing step; Form1_FormClosing reads it to refuse
        /// closing while the writer runs.
        /// </summary>
        bool RunningCreator = false;

        /// <summary>
        /// Win32 SendMessage overload that passes a wide string as lParam, used for the cue-banner
        /// message in the constructor.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lParam);

        /// <summary>
        /// One ToolTip instance serves every hint set in the constructor.
        /// </summary>
        ToolTip Tip = new ToolTip();

        public Form1()
        {
            InitializeComponent();

            // The four screen checkboxes start unchecked, so their browse buttons start disabled;
            // the Check*Screen handlers flip Enabled on each change and depend on this matching
            // start.
            LScreenChangeButton.Enabled = false;
            SLScreenChangeButton.Enabled = false;
            MScreenChangeButton.Enabled = false;
            PScreenChangeButton.Enabled = false;

            Tip.SetToolTip(CheckDisableConsole, "If checked, you cannot use the console while playing this map.");
            Tip.SetToolTip(CheckDisableGod, "If checked, you cannot use godmode while playing this map.");
            Tip.SetToolTip(CheckDisableNoclip, "If checked, you cannot use noclip or UFO while playing this map.");
            Tip.SetToolTip(CheckDisableNotarget, "If checked, you cannot use notarget while playing this map.");
            Tip.SetToolTip(CheckKLPA, "If checked, players will be warned, then killed, if they leave the playable_area triggers.");

            Tip.SetToolTip(RadioBlankMap, "Sets if the map starts blank or with Fieldmark's Tutorial map.");
            Tip.SetToolTip(RadioNotBlackMap, "Sets if the map starts blank or with Fieldmark's Tutorial map.");

            Tip.SetToolTip(RadioWeatherNone, "Sets weather.");
            Tip.SetToolTip(RadioWeatherRain, "Sets weather.");
            Tip.SetToolTip(RadioWeatherSnow, "Sets weather.");

            Tip.SetToolTip(CheckWeatherConstant, "If checked, the weather will play constantly. Otherwise, it will loop.");
            Tip.SetToolTip(CheckWeatherSound, "If checked, weather will make sound.");


            Tip.SetToolTip(GroupLoad, "Handles load screens and other images.");
            Tip.SetToolTip(CheckEasyFX, "Puts in scripts for Easy-FX by Quillbrook.");

            // The cue text shows greyed in the empty box as an example name; it is not the Text
            // value, so CreateMap still sees an empty name.
            SendMessage(NameTextBox.Handle, 0x1501, 0, "nazi_zombie_example"); //Set cue banner
            SendMessage(DisplayNameTextBox.Handle, 0x1501, 0, "Example");

            // MainMenu items appear only once the MainMenu is assigned to the form's Menu
            // property.
            this.Menu = WindowMenu; //Options

            // A null key name reads the key's default value, which WriteToRegistry(null, ...)
            // fills with the custom path; a missing key or value means the default path is in use.
            if (ReadFromRegistry(null) == null) //Not set as custom path.
            {
                Menu_Options_UseDefault.Checked = true;
                Menu_Options_UseCustom.Checked = false;
            }
            else
            {
                Menu_Options_UseDefault.Checked = false;
                Menu_Options_UseCustom.Checked = true;
            }
        }
        #region Check Boxes
        /// <summary>
        /// Flips Enabled on the three sub-options instead of setting it from Checked, so they stay
        /// in step only because every change raises this event once; at start all three are enabled
        /// and the console box is unchecked.
        /// </summary>
        private void CheckDisableConsole_CheckedChanged(object sender, EventArgs e)
        {
            CheckDisableGod.Enabled = !CheckDisableGod.Enabled;
            CheckDisableNoclip.Enabled = !CheckDisableNoclip.Enabled;
            CheckDisableNotarget.Enabled = !CheckDisableNotarget.Enabled;
            // With the console disabled the launch-button box is forced checked and locked;
            // CreateMap then reads the disabled state and sets MainMenuLaunchButton to true no
            // matter what it shows.
            if (CheckDisableConsole.Checked)
            {
                CheckMainMenuButton.Enabled = false;
                CheckMainMenuButton.Checked = true;
            }
            else
            {
                CheckMainMenuButton.Enabled = true;
            }
        }

        /// <summary>
        /// Fires both when None gets checked and when it loses the check; in the latter case Rain
        /// or Snow also raises its own event, which turns the two options back on.
        /// </summary>
        private void RadioWeatherNone_CheckedChanged(object sender, EventArgs e)
        {
            CheckWeatherConstant.Enabled = false;
            CheckWeatherSound.Enabled = false;
        }
        private void RadioWeatherEither_CheckedChanged(object sender, EventArgs e)
        {
            CheckWeatherConstant.Enabled = true;
            CheckWeatherSound.Enabled = true;
        }

        private void CheckLoadScreen_CheckedChanged(object sender, EventArgs e)
        {
            LScreenChangeButton.Enabled = !LScreenChangeButton.Enabled;
        }
        private void CheckSLoadScreen_CheckedChanged(object sender, EventArgs e)
        {
            SLScreenChangeButton.Enabled = !SLScreenChangeButton.Enabled;
        }
        private void CheckMissionScreen_CheckedChanged(object sender, EventArgs e)
        {
            MScreenChangeButton.Enabled = !MScreenChangeButton.Enabled;
        }
        private void CheckPauseScreen_CheckedChanged(object sender, EventArgs e)
        {
            PScreenChangeButton.Enabled = !PScreenChangeButton.Enabled;
        }
        #endregion

        #region Buttons
        private void OKButton_Click(object sender, EventArgs e)
        {
            HandleOkButton();

        }
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MapRemoverButton_Click(object sender, EventArgs e)
        {
            MapRemoverForm Pop = new MapRemoverForm();
            Pop.ShowDialog();
        }

        #region Screen Load Button
        /// <summary>
        /// A cancelled dialog returns null and the previous path is kept.
        /// </summary>
        private void LScreenChangeButton_Click(object sender, EventArgs e)
        {
            string PickedFile = LoadFile();
            if (PickedFile == null)
                return;
            LScreenTextBox.Text = PickedFile;
        }
        private void SLScreenChangeButton_Click(object sender, EventArgs e)
        {

            // The solo load screen takes a Bink video, not an image, so it overrides the default
            // DDS/TGA filter.
            string PickedFile = LoadFile("Bink Video File|*.bik");
            if (PickedFile == null)
                return;
            SLScreenTextBox.Text = PickedFile;
        }
        private void MScreenChangeButton_Click(object sender, EventArgs e)
        {
            string PickedFile = LoadFile();
            if (PickedFile == null)
                return;
            MScreenTextBox.Text = PickedFile;
        }
        private void PScreenChangeButton_Click(object sender, EventArgs e)
        {
            string PickedFile = LoadFile();
            if (PickedFile == null)
                return;
            PScreenTextBox.Text = PickedFile;
        }
        #endregion

        #region Methods For Buttons
        /// <summary>
        /// Returns the chosen full path, or null when the user closes the dialog without OK.
        /// </summary>
        private string LoadFile(string Filter = "DDS File|*.dds|TARGA File|*.tga")
        {
            OpenFileDialog LoadFile = new OpenFileDialog();
            LoadFile.Filter = Filter;

            if (LoadFile.ShowDialog() != DialogResult.OK)
                return null;
            return LoadFile.FileName;
        }

        #endregion
        #endregion
        #region Methods
        /// <summary>
        /// Returns true when the name is rejected, with the reason in ReturnMessage; the checks
        /// stop at the first failure, so only one reason is reported.
        /// </summary>
        bool HasIncorrectName(string Name, out string ReturnMessage)
        {

            bool Incorrect = false;
            ReturnMessage = "";

            // Runs first so the last-character test below never indexes an empty string.
            if (String.IsNullOrWhiteSpace(Name))
            {
                Incorrect = true;
                ReturnMessage = "Name is blank.";
            }
            else if (!Char.IsLetterOrDigit(Name[Name.Length - 1]))
            {
                Incorrect = true;
                ReturnMessage = "Last character is not a letter or digit.";
            }
            else
            {
                for (int i = 0; i < Name.Length; ++i)
                {
                    // Any character outside letters, digits, '-' and '_' ends the scan at once,
                    // for example a space in "my map".
                    if (!Char.IsLetter(Name[i]) && !Char.IsDigit(Name[i]) && Name[i] != '-' && Name[i] != '_')
                    {
                        Incorrect = true;
                        ReturnMessage = "Contains a character other then a letter, digit, -, or _";
                        return Incorrect;
                    }
                }
                 // The prefix and suffix tests ignore case, so "MP_Forest" is rejected like
                 // "mp_forest".
                 if (EndsWithAny(Name, "_patch", "_load") || StartsWithAny(Name, "localized_", "mp_"))
                {
                    Incorrect = true;
                    ReturnMessage = "Name cannot end with '_patch' or '_load', and cannot begin with 'localized_' or 'mp_'";
                }
                else if (NameIsAny(Name, "code_post_gfx", "code_post_gfx_mp", "common", "common_ignore", "common_mp", "credits", "default", "mod", "ui", "ui_mp"))
                {
                    Incorrect = true;
                    ReturnMessage = "Name cannot be:\n  code_post_gfx\n  code_post_gfx_mp\n  common\n  common_ignore\n  common_mp\n  credits\n  mod\n  default\n  ui\n  ui_mp";
                }
            }
            return Incorrect;
        }
        /// <summary>
        /// True on the first key the name ends with; an empty Keys array gives false.
        /// </summary>
        bool EndsWithAny(string Name, params string[] Keys)
        {
            foreach (string i in Keys)
            {
                if (Name.EndsWith(i, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }
        bool StartsWithAny(string Name, params string[] Keys)
        {
            foreach (string i in Keys)
            {
                if (Name.StartsWith(i, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }
        bool NameIsAny(string Name, params string[] Keys)
        {
            foreach (string i in Keys)
            {
                if (Name.Equals(i, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the whole creation off the UI thread so the form keeps painting while files are
        /// written.
        /// </summary>
        void HandleOkButton()
        {
            MapCreatorThread = new Thread(new ThreadStart(CreateMap));
            MapCreatorThread.Start();
            return;
        }
        /// <summary>
        /// Menu items are not in Controls, so they are disabled separately before the control tree
        /// is walked.
        /// </summary>
        void DisableEverything()
        {
            Menu_ScriptPlacer.Enabled = false;
            Menu_Options.Enabled = false;

            foreach (Control i in this.Controls)
            {
                i.Enabled = false;
                if (i.Controls != null && i.Controls.Count > 0)
                    DisableChildren(i.Controls);
            }
        }
        /// <summary>
        /// Recurses through nested containers so group-box children are set disabled one by one as
        /// well.
        /// </summary>
        void DisableChildren(Control.ControlCollection Children)
        {
            foreach (Control i in Children)
            {
                i.Enabled = false;
                if (i.Controls != null && i.Controls.Count > 0)
                    DisableChildren(i.Controls);
            }
        }
        #endregion
        #region Thread Methods
        void CreateMap()
        {
            // Any running process named "Launcher" stops creation; Retry calls CreateMap again on
            // the same worker thread, re-running every check from the start.
            if (Process.GetProcessesByName("Launcher").Length > 0) //On second thought, one more dialog to be safe. :\
            {
                DialogResult result = DialogResult.None;
                Invoke(new Action(() => result = Messages.Throw(Messages.LauncherIsOpen, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error)));
                // If the wrapped Invoke swallowed an exception, result stays None and the method
                // just returns.
                if (result == DialogResult.Retry)
                {
                    CreateMap();
                }
                return;
            }

            #region Check Map Name
            string ReturnMessage = "";
            // Validation failures show a message and return before RunningCreator is set, so the
            // form stays usable and can still be closed.
            if (HasIncorrectName(NameTextBox.Text,out ReturnMessage))
            {
                Invoke(new Action(() => Messages.Throw(Messages.CreateMapName, MessageBoxButtons.OK, MessageBoxIcon.Information, "-------------\n" + ReturnMessage)));
                return;
            }
            string MapName = NameTextBox.Text;
            // Only a warning: answering Yes lets names longer than 30 characters through.
            if (MapName.Length > 30)
            {
                DialogResult YesOrNo = DialogResult.None;
                Invoke(new Action(() => YesOrNo = Messages.Throw(Messages.MapNameIsLongWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question)));
                if (YesOrNo != DialogResult.Yes)
                {
                    return;
                }
            }
            #endregion


            MapCreateOptions Options = new MapCreateOptions();
            Options.Name = MapName;
            if (String.IsNullOrWhiteSpace(DisplayNameTextBox.Text))
            {
                // An empty or whitespace display name falls back to the map name.
                Options.DisplayName = MapName;
            }
            else
            {
                Options.DisplayName = DisplayNameTextBox.Text;
            }
            #region ScreenStuff

            if (CheckLoadScreen.Checked)
            {
                // The generated file name must fit in 42 characters; "loadscreen_" plus ".iwi" is
                // 15, so a map name of 27 characters passes and 28 is refused.
                if (("loadscreen_" + MapName + ".iwi").Length > 42)
                {
                    Invoke(new Action(() => Messages.Throw(Messages.CantUseScreen, MessageBoxButtons.OK, MessageBoxIcon.Error, "", "loadscreen", "loadscreen_" + MapName + ".iwi")));
                    return;
                }
                if (!File.Exists(LScreenTextBox.Text))
                {
                    // Checked only when the box is ticked; an empty path also fails File.Exists,
                    // so ticking without picking a file stops here.
                    Invoke(new Action(() => Messages.Throw(Messages.FileDoesntExist, MessageBoxButtons.OK, MessageBoxIcon.Information, "", " specified loadscreen", ".")));
                    return;
                }
                Options.LoadScreen = LScreenTextBox.Text;
            }
            if (CheckMissionScreen.Checked)
            {
                // "mission_screen_" plus ".iwi" is 19 characters, leaving 23 for the map name.
                if (("mission_screen_" + MapName + ".iwi").Length > 42)
                {
                    Invoke(new Action(() => Messages.Throw(Messages.CantUseScreen, MessageBoxButtons.OK, MessageBoxIcon.Error, "", "missionscreen", "mission_screen_" + MapName + ".iwi")));
                    return;
                }
                if (!File.Exists(MScreenTextBox.Text))
                {
                    Invoke(new Action(() => Messages.Throw(Messages.FileDoesntExist, MessageBoxButtons.OK, MessageBoxIcon.Information, "", " specified missionscreen", ".")));
                    return;
                }
                Options.MissionScreen = MScreenTextBox.Text;
            }
            if (CheckPauseScreen.Checked)
            {

                // "menu_map_" plus ".iwi" is 13 characters, leaving 29 for the map name.
                if (("menu_map_" + MapName + ".iwi").Length > 42)
                {
                    Invoke(new Action(() => Messages.Throw(Messages.CantUseScreen, MessageBoxButtons.OK, MessageBoxIcon.Error, "", "pausescreen", "menu_map_" + MapName + ".iwi")));
                    return;
                }
                if (!File.Exists(PScreenTextBox.Text))
                {
                    Invoke(new Action(() => Messages.Throw(Messages.FileDoesntExist, MessageBoxButtons.OK, MessageBoxIcon.Information, "", " specified pausescreen", ".")));
                    return;
                }
                Options.PauseScreen = PScreenTextBox.Text;
            }
            // No name-length limit is checked for the solo load video, only that the file exists.
            if (CheckSLoadScreen.Checked)
            {
                if (!File.Exists(SLScreenTextBox.Text))
                {
                    Invoke(new Action(() => Messages.Throw(Messages.FileDoesntExist, MessageBoxButtons.OK, MessageBoxIcon.Information, "", " specified solo-loadscreen", ".")));
                    return;
                }
                Options.SoloLoadScreen = SLScreenTextBox.Text;
            }
            #endregion
            #region Other stuff.
            // A disabled box means the console is disabled, which forces the launch button on.
            if (CheckMainMenuButton.Enabled)
            {
                Options.MainMenuLaunchButton = CheckMainMenuButton.Checked;
            }
            else
            {
                Options.MainMenuLaunchButton = true;
            }
            // With the console disabled, UseGodmode, UseNoclip and UseNotarget are not assigned
            // here, so they keep whatever MapCreateOptions starts with.
            if (CheckDisableConsole.Checked)
            {
                Options.UseConsole = false;
            }
            else
            {
                Options.UseConsole = true;
                Options.UseGodmode = true;
                Options.UseNoclip  = true;
                Options.UseNotarget = true;
                
                if (CheckDisableGod.Checked)
                {
                    Options.UseGodmode = false;
                }                
                if (CheckDisableNoclip.Checked)
                {
                    Options.UseNoclip  = false;
                }                
                if (CheckDisableNotarget.Checked)
                {
                    Options.UseNotarget = false;
                }
            }

            // Weather codes: 0 none, 1 rain, 2 snow; the constant and sound flags are assigned
            // only when there is weather.
            if (RadioWeatherNone.Checked)
            {
                Options.Weather = 0;
            }
            else
            {
                if (RadioWeatherRain.Checked)
                {
                    Options.Weather = 1;
                }
                else Options.Weather = 2;
                Options.WeatherConstant = CheckWeatherConstant.Checked;
                Options.WeatherSounds = CheckWeatherSound.Checked;
            }

            #endregion

            Options.KillOnLeavePlayable = CheckKLPA.Checked;
            Options.StartWithBlankMap = RadioBlankMap.Checked;
            Options.EasyFX = CheckEasyFX.Checked;
            // Set before the UI is disabled so a close attempt during writing is cancelled by
            // Form1_FormClosing.
            RunningCreator = true;
            Invoke(new Action(() =>
            {
                DisableEverything();
                Text = "Create New Map - Working (Converting screens may take some time)";
            }));
            // Runs on the worker thread and receives the form itself; a non-null result is shown
            // to the user with the map name, and a null result shows nothing.
            string output = MapDataFileWriter.WriteFiles(Options, this);
            if (output != null)
            {
                Invoke(new Action(() => Utils.MessageBoxExLib.MessageBoxExHelper.Show(Messages.WritingFilesOutputMessage.Replace("{0}", MapName).Replace("{1}", output), "PELVETO Script Placer", "OK", false, Utils.MessageBoxExLib.MessageBoxExIcon.None)));
            }
            // Cleared before the final Close, otherwise Form1_FormClosing would cancel it and the
            // form would stay open and disabled.
            RunningCreator = false;
            Invoke(new Action(() => this.Close()));
        }
        /// <summary>
        /// Hides the inherited Invoke for Action arguments: it runs the action on the UI thread,
        /// waits for it, and discards any exception, so values set inside the lambda keep their
        /// initial values if the call fails.
        /// </summary>
        void Invoke(Action invoke)
        {
            try
            {
                base.Invoke(new MethodInvoker(() => invoke()));
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Menu Stuff
        private void Menu_ScriptPlacer_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Removing the whole key makes ReadFromRegistry(null) return null, which the constructor
        /// treats as the default path on the next start.
        /// </summary>
        private void Menu_Options_UseDefault_Click(object sender, EventArgs e)
        {
            Menu_Options_UseDefault.Checked = true;
            Menu_Options_UseCustom.Checked = false;
            DeleteRegistryKey();
        }
        private void Menu_Options_UseCustom_Click(object sender, EventArgs e)
        {
            InputBox Popup = new InputBox();
            Popup.ShowDialog();
            // A null TextResult leaves both the registry and the menu checks unchanged.
            if (Popup.TextResult == null)
            {
                return;
            }
            WriteToRegistry(null, Popup.TextResult);
            Menu_Options_UseDefault.Checked = false;
            Menu_Options_UseCustom.Checked = true;
        }
        #endregion
        #region RegistryStuff
        /// <summary>
        /// Opens the key read-only; a missing key gives null without creating it, and a null
        /// KeyName reads the key's default value.
        /// </summary>
        public static object ReadFromRegistry(string KeyName)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\PELVETO Script Placer"))
            {
                if (rk == null)
                    return null;
                return rk.GetValue(KeyName, null);
            }
        }
        void WriteToRegistry(string KeyName, object Value)
        {
            // CreateSubKey opens the key for writing and creates it if absent, so the first custom
            // path also creates the key.
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\PELVETO Script Placer"))
            {
                if (rk == null)
                    return;
                rk.SetValue(KeyName, Value);
            }
        }
        void DeleteRegistryKey()
        {
            // Passing false means a missing key raises no exception, so choosing the default path
            // twice is harmless.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\PELVETO Script Placer", false);
        }
        #endregion

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks every close request while files are being written, including Cancel, the menu
            // Close item and the system.
            if (RunningCreator)
            {
                e.Cancel = true;
            }
        }
    }
}
