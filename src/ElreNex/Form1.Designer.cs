namespace ElreNex
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.BG1 = new System.Windows.Forms.Panel();
            this.MapRemoverButton = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.Shade = new System.Windows.Forms.PictureBox();
            this.BG2 = new System.Windows.Forms.Panel();
            this.DisplayNameTextBox = new System.Windows.Forms.TextBox();
            this.LabelDisplayName = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.LabelMapName = new System.Windows.Forms.Label();
            this.GroupCheats = new System.Windows.Forms.GroupBox();
            this.CheckMainMenuButton = new System.Windows.Forms.CheckBox();
            this.CheckKLPA = new System.Windows.Forms.CheckBox();
            this.CheckDisableNotarget = new System.Windows.Forms.CheckBox();
            this.CheckDisableNoclip = new System.Windows.Forms.CheckBox();
            this.CheckDisableGod = new System.Windows.Forms.CheckBox();
            this.CheckDisableConsole = new System.Windows.Forms.CheckBox();
            this.RadioWeatherNone = new System.Windows.Forms.RadioButton();
            this.RadioWeatherRain = new System.Windows.Forms.RadioButton();
            this.RadioWeatherSnow = new System.Windows.Forms.RadioButton();
            this.GroupFX = new System.Windows.Forms.GroupBox();
            this.CheckEasyFX = new System.Windows.Forms.CheckBox();
            this.CheckWeatherConstant = new System.Windows.Forms.CheckBox();
            this.CheckWeatherSound = new System.Windows.Forms.CheckBox();
            this.GroupLoad = new System.Windows.Forms.GroupBox();
            this.PScreenChangeButton = new System.Windows.Forms.Button();
            this.MScreenChangeButton = new System.Windows.Forms.Button();
            this.SLScreenChangeButton = new System.Windows.Forms.Button();
            this.PScreenTextBox = new System.Windows.Forms.TextBox();
            this.MScreenTextBox = new System.Windows.Forms.TextBox();
            this.SLScreenTextBox = new System.Windows.Forms.TextBox();
            this.CheckPauseScreen = new System.Windows.Forms.CheckBox();
            this.CheckMissionScreen = new System.Windows.Forms.CheckBox();
            this.CheckSLoadScreen = new System.Windows.Forms.CheckBox();
            this.LScreenChangeButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.CheckLoadScreen = new System.Windows.Forms.CheckBox();
            this.LScreenTextBox = new System.Windows.Forms.TextBox();
            this.GroupMap = new System.Windows.Forms.GroupBox();
            this.RadioNotBlackMap = new System.Windows.Forms.RadioButton();
            this.RadioBlankMap = new System.Windows.Forms.RadioButton();
            this.WindowMenu = new System.Windows.Forms.MainMenu(this.components);
            this.Menu_ScriptPlacer = new System.Windows.Forms.MenuItem();
            this.Menu_ScriptPlacer_Close = new System.Windows.Forms.MenuItem();
            this.Menu_Options = new System.Windows.Forms.MenuItem();
            this.Menu_Options_UseCustom = new System.Windows.Forms.MenuItem();
            this.Menu_Options_UseDefault = new System.Windows.Forms.MenuItem();
            this.BG1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Shade)).BeginInit();
            this.BG2.SuspendLayout();
            this.GroupCheats.SuspendLayout();
            this.GroupFX.SuspendLayout();
            this.GroupLoad.SuspendLayout();
            this.GroupMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // BG1
            // 
            this.BG1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(63)))), ((int)(((byte)(94)))));
            this.BG1.Controls.Add(this.MapRemoverButton);
            this.BG1.Controls.Add(this.CancelBtn);
            this.BG1.Controls.Add(this.OKButton);
            this.BG1.Controls.Add(this.Shade);
            this.BG1.Location = new System.Drawing.Point(0, 304);
            this.BG1.Name = "BG1";
            this.BG1.Size = new System.Drawing.Size(485, 38);
            this.BG1.TabIndex = 0;
            // 
            // MapRemoverButton
            // 
            this.MapRemoverButton.Location = new System.Drawing.Point(12, 8);
            this.MapRemoverButton.Name = "MapRemoverButton";
            this.MapRemoverButton.Size = new System.Drawing.Size(82, 23);
            this.MapRemoverButton.TabIndex = 5;
            this.MapRemoverButton.Text = "Map Remover";
            this.MapRemoverButton.UseVisualStyleBackColor = true;
            this.MapRemoverButton.Click += new System.EventHandler(this.MapRemoverButton_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(397, 8);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(316, 8);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // Shade
            // 
            this.Shade.Image = global::ElreNex.Properties.Resources.ShadeGradient;
            this.Shade.Location = new System.Drawing.Point(-8, -3);
            this.Shade.Name = "Shade";
            this.Shade.Size = new System.Drawing.Size(502, 10);
            this.Shade.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Shade.TabIndex = 4;
            this.Shade.TabStop = false;
            // 
            // BG2
            // 
            this.BG2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BG2.Controls.Add(this.DisplayNameTextBox);
            this.BG2.Controls.Add(this.LabelDisplayName);
            this.BG2.Controls.Add(this.NameTextBox);
            this.BG2.Controls.Add(this.LabelMapName);
            this.BG2.Location = new System.Drawing.Point(0, 243);
            this.BG2.Name = "BG2";
            this.BG2.Size = new System.Drawing.Size(485, 62);
            this.BG2.TabIndex = 3;
            // 
            // DisplayNameTextBox
            // 
            this.DisplayNameTextBox.Location = new System.Drawing.Point(92, 34);
            this.DisplayNameTextBox.MaxLength = 50;
            this.DisplayNameTextBox.Name = "DisplayNameTextBox";
            this.DisplayNameTextBox.Size = new System.Drawing.Size(380, 20);
            this.DisplayNameTextBox.TabIndex = 3;
            // 
            // LabelDisplayName
            // 
            this.LabelDisplayName.AutoSize = true;
            this.LabelDisplayName.Location = new System.Drawing.Point(12, 37);
            this.LabelDisplayName.Name = "LabelDisplayName";
            this.LabelDisplayName.Size = new System.Drawing.Size(75, 13);
            this.LabelDisplayName.TabIndex = 2;
            this.LabelDisplayName.Text = "Display Name:";
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(92, 9);
            this.NameTextBox.MaxLength = 50;
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(380, 20);
            this.NameTextBox.TabIndex = 1;
            // 
            // LabelMapName
            // 
            this.LabelMapName.AutoSize = true;
            this.LabelMapName.Location = new System.Drawing.Point(12, 12);
            this.LabelMapName.Name = "LabelMapName";
            this.LabelMapName.Size = new System.Drawing.Size(62, 13);
            this.LabelMapName.TabIndex = 0;
            this.LabelMapName.Text = "Map Name:";
            // 
            // GroupCheats
            // 
            this.GroupCheats.Controls.Add(this.CheckMainMenuButton);
            this.GroupCheats.Controls.Add(this.CheckKLPA);
            this.GroupCheats.Controls.Add(this.CheckDisableNotarget);
            this.GroupCheats.Controls.Add(this.CheckDisableNoclip);
            this.GroupCheats.Controls.Add(this.CheckDisableGod);
            this.GroupCheats.Controls.Add(this.CheckDisableConsole);
            this.GroupCheats.Location = new System.Drawing.Point(12, 6);
            this.GroupCheats.Name = "GroupCheats";
            this.GroupCheats.Size = new System.Drawing.Size(225, 156);
            this.GroupCheats.TabIndex = 4;
            this.GroupCheats.TabStop = false;
            this.GroupCheats.Text = "Cheats Options";
            // 
            // CheckMainMenuButton
            // 
            this.CheckMainMenuButton.AutoSize = true;
            this.CheckMainMenuButton.Location = new System.Drawing.Point(6, 111);
            this.CheckMainMenuButton.Name = "CheckMainMenuButton";
            this.CheckMainMenuButton.Size = new System.Drawing.Size(186, 17);
            this.CheckMainMenuButton.TabIndex = 6;
            this.CheckMainMenuButton.Text = "Create Main Menu Launch Button";
            this.CheckMainMenuButton.UseVisualStyleBackColor = true;
            // 
            // CheckKLPA
            // 
            this.CheckKLPA.AutoSize = true;
            this.CheckKLPA.Enabled = false;
            this.CheckKLPA.Location = new System.Drawing.Point(6, 134);
            this.CheckKLPA.Name = "CheckKLPA";
            this.CheckKLPA.Size = new System.Drawing.Size(203, 17);
            this.CheckKLPA.TabIndex = 5;
            this.CheckKLPA.Text = "Kill Players For Leaving Playable Area";
            this.CheckKLPA.UseVisualStyleBackColor = true;
            // 
            // CheckDisableNotarget
            // 
            this.CheckDisableNotarget.AutoSize = true;
            this.CheckDisableNotarget.Location = new System.Drawing.Point(18, 88);
            this.CheckDisableNotarget.Name = "CheckDisableNotarget";
            this.CheckDisableNotarget.Size = new System.Drawing.Size(105, 17);
            this.CheckDisableNotarget.TabIndex = 3;
            this.CheckDisableNotarget.Text = "Disable Notarget";
            this.CheckDisableNotarget.UseVisualStyleBackColor = true;
            // 
            // CheckDisableNoclip
            // 
            this.CheckDisableNoclip.AutoSize = true;
            this.CheckDisableNoclip.Location = new System.Drawing.Point(18, 65);
            this.CheckDisableNoclip.Name = "CheckDisableNoclip";
            this.CheckDisableNoclip.Size = new System.Drawing.Size(121, 17);
            this.CheckDisableNoclip.TabIndex = 2;
            this.CheckDisableNoclip.Text = "Disable UFO/Noclip";
            this.CheckDisableNoclip.UseVisualStyleBackColor = true;
            // 
            // CheckDisableGod
            // 
            this.CheckDisableGod.AutoSize = true;
            this.CheckDisableGod.Location = new System.Drawing.Point(18, 42);
            this.CheckDisableGod.Name = "CheckDisableGod";
            this.CheckDisableGod.Size = new System.Drawing.Size(110, 17);
            this.CheckDisableGod.TabIndex = 1;
            this.CheckDisableGod.Text = "Disable Godmode";
            this.CheckDisableGod.UseVisualStyleBackColor = true;
            // 
            // CheckDisableConsole
            // 
            this.CheckDisableConsole.AutoSize = true;
            this.CheckDisableConsole.Location = new System.Drawing.Point(6, 19);
            this.CheckDisableConsole.Name = "CheckDisableConsole";
            this.CheckDisableConsole.Size = new System.Drawing.Size(102, 17);
            this.CheckDisableConsole.TabIndex = 0;
            this.CheckDisableConsole.Text = "Disable Console";
            this.CheckDisableConsole.UseVisualStyleBackColor = true;
            this.CheckDisableConsole.CheckedChanged += new System.EventHandler(this.CheckDisableConsole_CheckedChanged);
            // 
            // RadioWeatherNone
            // 
            this.RadioWeatherNone.AutoSize = true;
            this.RadioWeatherNone.Checked = true;
            this.RadioWeatherNone.Enabled = false;
            this.RadioWeatherNone.Location = new System.Drawing.Point(6, 19);
            this.RadioWeatherNone.Name = "RadioWeatherNone";
            this.RadioWeatherNone.Size = new System.Drawing.Size(83, 17);
            this.RadioWeatherNone.TabIndex = 5;
            this.RadioWeatherNone.TabStop = true;
            this.RadioWeatherNone.Text = "No Weather";
            this.RadioWeatherNone.UseVisualStyleBackColor = true;
            this.RadioWeatherNone.CheckedChanged += new System.EventHandler(this.RadioWeatherNone_CheckedChanged);
            // 
            // RadioWeatherRain
            // 
            this.RadioWeatherRain.AutoSize = true;
            this.RadioWeatherRain.Enabled = false;
            this.RadioWeatherRain.Location = new System.Drawing.Point(95, 19);
            this.RadioWeatherRain.Name = "RadioWeatherRain";
            this.RadioWeatherRain.Size = new System.Drawing.Size(47, 17);
            this.RadioWeatherRain.TabIndex = 6;
            this.RadioWeatherRain.TabStop = true;
            this.RadioWeatherRain.Text = "Rain";
            this.RadioWeatherRain.UseVisualStyleBackColor = true;
            this.RadioWeatherRain.CheckedChanged += new System.EventHandler(this.RadioWeatherEither_CheckedChanged);
            // 
            // RadioWeatherSnow
            // 
            this.RadioWeatherSnow.AutoSize = true;
            this.RadioWeatherSnow.Enabled = false;
            this.RadioWeatherSnow.Location = new System.Drawing.Point(148, 19);
            this.RadioWeatherSnow.Name = "RadioWeatherSnow";
            this.RadioWeatherSnow.Size = new System.Drawing.Size(52, 17);
            this.RadioWeatherSnow.TabIndex = 7;
            this.RadioWeatherSnow.TabStop = true;
            this.RadioWeatherSnow.Text = "Snow";
            this.RadioWeatherSnow.UseVisualStyleBackColor = true;
            this.RadioWeatherSnow.CheckedChanged += new System.EventHandler(this.RadioWeatherEither_CheckedChanged);
            // 
            // GroupFX
            // 
            this.GroupFX.Controls.Add(this.CheckEasyFX);
            this.GroupFX.Controls.Add(this.CheckWeatherConstant);
            this.GroupFX.Controls.Add(this.CheckWeatherSound);
            this.GroupFX.Controls.Add(this.RadioWeatherSnow);
            this.GroupFX.Controls.Add(this.RadioWeatherRain);
            this.GroupFX.Controls.Add(this.RadioWeatherNone);
            this.GroupFX.Location = new System.Drawing.Point(247, 6);
            this.GroupFX.Name = "GroupFX";
            this.GroupFX.Size = new System.Drawing.Size(225, 113);
            this.GroupFX.TabIndex = 6;
            this.GroupFX.TabStop = false;
            this.GroupFX.Text = "Special FX";
            // 
            // CheckEasyFX
            // 
            this.CheckEasyFX.AutoSize = true;
            this.CheckEasyFX.Enabled = false;
            this.CheckEasyFX.Location = new System.Drawing.Point(6, 88);
            this.CheckEasyFX.Name = "CheckEasyFX";
            this.CheckEasyFX.Size = new System.Drawing.Size(87, 17);
            this.CheckEasyFX.TabIndex = 10;
            this.CheckEasyFX.Text = "Use Easy-FX";
            this.CheckEasyFX.UseVisualStyleBackColor = true;
            // 
            // CheckWeatherConstant
            // 
            this.CheckWeatherConstant.AutoSize = true;
            this.CheckWeatherConstant.Enabled = false;
            this.CheckWeatherConstant.Location = new System.Drawing.Point(18, 42);
            this.CheckWeatherConstant.Name = "CheckWeatherConstant";
            this.CheckWeatherConstant.Size = new System.Drawing.Size(142, 17);
            this.CheckWeatherConstant.TabIndex = 9;
            this.CheckWeatherConstant.Text = "Play Weather Constantly";
            this.CheckWeatherConstant.UseVisualStyleBackColor = true;
            // 
            // CheckWeatherSound
            // 
            this.CheckWeatherSound.AutoSize = true;
            this.CheckWeatherSound.Enabled = false;
            this.CheckWeatherSound.Location = new System.Drawing.Point(18, 65);
            this.CheckWeatherSound.Name = "CheckWeatherSound";
            this.CheckWeatherSound.Size = new System.Drawing.Size(106, 17);
            this.CheckWeatherSound.TabIndex = 8;
            this.CheckWeatherSound.Text = "Weather Sounds";
            this.CheckWeatherSound.UseVisualStyleBackColor = true;
            // 
            // GroupLoad
            // 
            this.GroupLoad.Controls.Add(this.PScreenChangeButton);
            this.GroupLoad.Controls.Add(this.MScreenChangeButton);
            this.GroupLoad.Controls.Add(this.SLScreenChangeButton);
            this.GroupLoad.Controls.Add(this.PScreenTextBox);
            this.GroupLoad.Controls.Add(this.MScreenTextBox);
            this.GroupLoad.Controls.Add(this.SLScreenTextBox);
            this.GroupLoad.Controls.Add(this.CheckPauseScreen);
            this.GroupLoad.Controls.Add(this.CheckMissionScreen);
            this.GroupLoad.Controls.Add(this.CheckSLoadScreen);
            this.GroupLoad.Controls.Add(this.LScreenChangeButton);
            this.GroupLoad.Controls.Add(this.button1);
            this.GroupLoad.Controls.Add(this.CheckLoadScreen);
            this.GroupLoad.Controls.Add(this.LScreenTextBox);
            this.GroupLoad.Location = new System.Drawing.Point(247, 125);
            this.GroupLoad.Name = "GroupLoad";
            this.GroupLoad.Size = new System.Drawing.Size(225, 112);
            this.GroupLoad.TabIndex = 11;
            this.GroupLoad.TabStop = false;
            this.GroupLoad.Text = "Screens (Images should be 2048x2048)";
            // 
            // PScreenChangeButton
            // 
            this.PScreenChangeButton.Location = new System.Drawing.Point(189, 86);
            this.PScreenChangeButton.Name = "PScreenChangeButton";
            this.PScreenChangeButton.Size = new System.Drawing.Size(30, 20);
            this.PScreenChangeButton.TabIndex = 14;
            this.PScreenChangeButton.Text = "...";
            this.PScreenChangeButton.UseVisualStyleBackColor = true;
            this.PScreenChangeButton.Click += new System.EventHandler(this.PScreenChangeButton_Click);
            // 
            // MScreenChangeButton
            // 
            this.MScreenChangeButton.Location = new System.Drawing.Point(189, 63);
            this.MScreenChangeButton.Name = "MScreenChangeButton";
            this.MScreenChangeButton.Size = new System.Drawing.Size(30, 20);
            this.MScreenChangeButton.TabIndex = 13;
            this.MScreenChangeButton.Text = "...";
            this.MScreenChangeButton.UseVisualStyleBackColor = true;
            this.MScreenChangeButton.Click += new System.EventHandler(this.MScreenChangeButton_Click);
            // 
            // SLScreenChangeButton
            // 
            this.SLScreenChangeButton.Location = new System.Drawing.Point(189, 40);
            this.SLScreenChangeButton.Name = "SLScreenChangeButton";
            this.SLScreenChangeButton.Size = new System.Drawing.Size(30, 20);
            this.SLScreenChangeButton.TabIndex = 12;
            this.SLScreenChangeButton.Text = "...";
            this.SLScreenChangeButton.UseVisualStyleBackColor = true;
            this.SLScreenChangeButton.Click += new System.EventHandler(this.SLScreenChangeButton_Click);
            // 
            // PScreenTextBox
            // 
            this.PScreenTextBox.Location = new System.Drawing.Point(95, 86);
            this.PScreenTextBox.Name = "PScreenTextBox";
            this.PScreenTextBox.ReadOnly = true;
            this.PScreenTextBox.Size = new System.Drawing.Size(89, 20);
            this.PScreenTextBox.TabIndex = 11;
            // 
            // MScreenTextBox
            // 
            this.MScreenTextBox.Location = new System.Drawing.Point(95, 63);
            this.MScreenTextBox.Name = "MScreenTextBox";
            this.MScreenTextBox.ReadOnly = true;
            this.MScreenTextBox.Size = new System.Drawing.Size(89, 20);
            this.MScreenTextBox.TabIndex = 10;
            // 
            // SLScreenTextBox
            // 
            this.SLScreenTextBox.Location = new System.Drawing.Point(95, 40);
            this.SLScreenTextBox.Name = "SLScreenTextBox";
            this.SLScreenTextBox.ReadOnly = true;
            this.SLScreenTextBox.Size = new System.Drawing.Size(89, 20);
            this.SLScreenTextBox.TabIndex = 9;
            // 
            // CheckPauseScreen
            // 
            this.CheckPauseScreen.AutoSize = true;
            this.CheckPauseScreen.Location = new System.Drawing.Point(6, 88);
            this.CheckPauseScreen.Name = "CheckPauseScreen";
            this.CheckPauseScreen.Size = new System.Drawing.Size(88, 17);
            this.CheckPauseScreen.TabIndex = 8;
            this.CheckPauseScreen.Text = "Pausescreen";
            this.CheckPauseScreen.UseVisualStyleBackColor = true;
            this.CheckPauseScreen.CheckedChanged += new System.EventHandler(this.CheckPauseScreen_CheckedChanged);
            // 
            // CheckMissionScreen
            // 
            this.CheckMissionScreen.AutoSize = true;
            this.CheckMissionScreen.Location = new System.Drawing.Point(6, 65);
            this.CheckMissionScreen.Name = "CheckMissionScreen";
            this.CheckMissionScreen.Size = new System.Drawing.Size(93, 17);
            this.CheckMissionScreen.TabIndex = 7;
            this.CheckMissionScreen.Text = "Missionscreen";
            this.CheckMissionScreen.UseVisualStyleBackColor = true;
            this.CheckMissionScreen.CheckedChanged += new System.EventHandler(this.CheckMissionScreen_CheckedChanged);
            // 
            // CheckSLoadScreen
            // 
            this.CheckSLoadScreen.AutoSize = true;
            this.CheckSLoadScreen.Location = new System.Drawing.Point(6, 42);
            this.CheckSLoadScreen.Name = "CheckSLoadScreen";
            this.CheckSLoadScreen.Size = new System.Drawing.Size(77, 17);
            this.CheckSLoadScreen.TabIndex = 6;
            this.CheckSLoadScreen.Text = "Solo Load.";
            this.CheckSLoadScreen.UseVisualStyleBackColor = true;
            this.CheckSLoadScreen.CheckedChanged += new System.EventHandler(this.CheckSLoadScreen_CheckedChanged);
            // 
            // LScreenChangeButton
            // 
            this.LScreenChangeButton.Location = new System.Drawing.Point(189, 17);
            this.LScreenChangeButton.Name = "LScreenChangeButton";
            this.LScreenChangeButton.Size = new System.Drawing.Size(30, 20);
            this.LScreenChangeButton.TabIndex = 2;
            this.LScreenChangeButton.Text = "...";
            this.LScreenChangeButton.UseVisualStyleBackColor = true;
            this.LScreenChangeButton.Click += new System.EventHandler(this.LScreenChangeButton_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(189, 17);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 20);
            this.button1.TabIndex = 2;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // CheckLoadScreen
            // 
            this.CheckLoadScreen.AutoSize = true;
            this.CheckLoadScreen.Location = new System.Drawing.Point(6, 19);
            this.CheckLoadScreen.Name = "CheckLoadScreen";
            this.CheckLoadScreen.Size = new System.Drawing.Size(82, 17);
            this.CheckLoadScreen.TabIndex = 0;
            this.CheckLoadScreen.Text = "Loadscreen";
            this.CheckLoadScreen.UseVisualStyleBackColor = true;
            this.CheckLoadScreen.CheckedChanged += new System.EventHandler(this.CheckLoadScreen_CheckedChanged);
            // 
            // LScreenTextBox
            // 
            this.LScreenTextBox.Location = new System.Drawing.Point(95, 17);
            this.LScreenTextBox.Name = "LScreenTextBox";
            this.LScreenTextBox.ReadOnly = true;
            this.LScreenTextBox.Size = new System.Drawing.Size(89, 20);
            this.LScreenTextBox.TabIndex = 1;
            // 
            // GroupMap
            // 
            this.GroupMap.Controls.Add(this.RadioNotBlackMap);
            this.GroupMap.Controls.Add(this.RadioBlankMap);
            this.GroupMap.Location = new System.Drawing.Point(12, 167);
            this.GroupMap.Name = "GroupMap";
            this.GroupMap.Size = new System.Drawing.Size(225, 70);
            this.GroupMap.TabIndex = 12;
            this.GroupMap.TabStop = false;
            this.GroupMap.Text = "Map Start";
            // 
            // RadioNotBlackMap
            // 
            this.RadioNotBlackMap.AutoSize = true;
            this.RadioNotBlackMap.Checked = true;
            this.RadioNotBlackMap.Location = new System.Drawing.Point(88, 19);
            this.RadioNotBlackMap.Name = "RadioNotBlackMap";
            this.RadioNotBlackMap.Size = new System.Drawing.Size(117, 17);
            this.RadioNotBlackMap.TabIndex = 1;
            this.RadioNotBlackMap.TabStop = true;
            this.RadioNotBlackMap.Text = "Fieldmark\'s Tutorial";
            this.RadioNotBlackMap.UseVisualStyleBackColor = true;
            // 
            // RadioBlankMap
            // 
            this.RadioBlankMap.AutoSize = true;
            this.RadioBlankMap.Location = new System.Drawing.Point(6, 19);
            this.RadioBlankMap.Name = "RadioBlankMap";
            this.RadioBlankMap.Size = new System.Drawing.Size(76, 17);
            this.RadioBlankMap.TabIndex = 0;
            this.RadioBlankMap.Text = "Blank Map";
            this.RadioBlankMap.UseVisualStyleBackColor = true;
            // 
            // WindowMenu
            // 
            this.WindowMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Menu_ScriptPlacer,
            this.Menu_Options});
            // 
            // Menu_ScriptPlacer
            // 
            this.Menu_ScriptPlacer.Index = 0;
            this.Menu_ScriptPlacer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Menu_ScriptPlacer_Close});
            this.Menu_ScriptPlacer.Text = "Script Placer";
            // 
            // Menu_ScriptPlacer_Close
            // 
            this.Menu_ScriptPlacer_Close.Index = 0;
            this.Menu_ScriptPlacer_Close.Text = "Close";
            this.Menu_ScriptPlacer_Close.Click += new System.EventHandler(this.Menu_ScriptPlacer_Close_Click);
            // 
            // Menu_Options
            // 
            this.Menu_Options.Index = 1;
            this.Menu_Options.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Menu_Options_UseCustom,
            this.Menu_Options_UseDefault});
            this.Menu_Options.Text = "Options";
            // 
            // Menu_Options_UseCustom
            // 
            this.Menu_Options_UseCustom.Index = 0;
            this.Menu_Options_UseCustom.RadioCheck = true;
            this.Menu_Options_UseCustom.Text = "Use Custom Game Path...";
            this.Menu_Options_UseCustom.Click += new System.EventHandler(this.Menu_Options_UseCustom_Click);
            // 
            // Menu_Options_UseDefault
            // 
            this.Menu_Options_UseDefault.Checked = true;
            this.Menu_Options_UseDefault.Index = 1;
            this.Menu_Options_UseDefault.RadioCheck = true;
            this.Menu_Options_UseDefault.Text = "Use Default Game Path";
            this.Menu_Options_UseDefault.Click += new System.EventHandler(this.Menu_Options_UseDefault_Click);
            // 
            // Form1
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 342);
            this.ControlBox = false;
            this.Controls.Add(this.GroupMap);
            this.Controls.Add(this.GroupLoad);
            this.Controls.Add(this.GroupFX);
            this.Controls.Add(this.GroupCheats);
            this.Controls.Add(this.BG2);
            this.Controls.Add(this.BG1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PELVETO Script Placer - Create New Map";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.BG1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Shade)).EndInit();
            this.BG2.ResumeLayout(false);
            this.BG2.PerformLayout();
            this.GroupCheats.ResumeLayout(false);
            this.GroupCheats.PerformLayout();
            this.GroupFX.ResumeLayout(false);
            this.GroupFX.PerformLayout();
            this.GroupLoad.ResumeLayout(false);
            this.GroupLoad.PerformLayout();
            this.GroupMap.ResumeLayout(false);
            this.GroupMap.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel BG1;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Panel BG2;
        private System.Windows.Forms.Label LabelMapName;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.TextBox DisplayNameTextBox;
        private System.Windows.Forms.Label LabelDisplayName;
        private System.Windows.Forms.PictureBox Shade;
        private System.Windows.Forms.GroupBox GroupCheats;
        private System.Windows.Forms.CheckBox CheckDisableConsole;
        private System.Windows.Forms.CheckBox CheckDisableNotarget;
        private System.Windows.Forms.CheckBox CheckDisableNoclip;
        private System.Windows.Forms.CheckBox CheckDisableGod;
        private System.Windows.Forms.CheckBox CheckKLPA;
        private System.Windows.Forms.RadioButton RadioWeatherNone;
        private System.Windows.Forms.RadioButton RadioWeatherRain;
        private System.Windows.Forms.RadioButton RadioWeatherSnow;
        private System.Windows.Forms.GroupBox GroupFX;
        private System.Windows.Forms.CheckBox CheckWeatherSound;
        private System.Windows.Forms.CheckBox CheckWeatherConstant;
        private System.Windows.Forms.CheckBox CheckEasyFX;
        private System.Windows.Forms.GroupBox GroupLoad;
        private System.Windows.Forms.CheckBox CheckLoadScreen;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox CheckPauseScreen;
        private System.Windows.Forms.CheckBox CheckMissionScreen;
        private System.Windows.Forms.CheckBox CheckSLoadScreen;
        private System.Windows.Forms.Button MScreenChangeButton;
        private System.Windows.Forms.Button SLScreenChangeButton;
        private System.Windows.Forms.Button LScreenChangeButton;
        private System.Windows.Forms.GroupBox GroupMap;
        private System.Windows.Forms.RadioButton RadioNotBlackMap;
        private System.Windows.Forms.RadioButton RadioBlankMap;
        private System.Windows.Forms.Button PScreenChangeButton;
        private System.Windows.Forms.TextBox PScreenTextBox;
        private System.Windows.Forms.TextBox MScreenTextBox;
        private System.Windows.Forms.TextBox SLScreenTextBox;
        private System.Windows.Forms.TextBox LScreenTextBox;
        private System.Windows.Forms.CheckBox CheckMainMenuButton;
        private System.Windows.Forms.Button MapRemoverButton;
        private System.Windows.Forms.MainMenu WindowMenu;
        private System.Windows.Forms.MenuItem Menu_ScriptPlacer;
        private System.Windows.Forms.MenuItem Menu_ScriptPlacer_Close;
        private System.Windows.Forms.MenuItem Menu_Options;
        private System.Windows.Forms.MenuItem Menu_Options_UseCustom;
        private System.Windows.Forms.MenuItem Menu_Options_UseDefault;
    }
}
