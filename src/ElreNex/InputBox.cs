/*
 * Dialog that asks for an existing folder, prefilled from the registry on load and fillable
 * through a folder browser. TextResult stays null unless OK is pressed while the text box names an
 * existing directory; Cancel or Escape closes the form without setting it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace ElreNex
{
    public class InputBox : Form
    {
        private IContainer components;
        public string TextResult { get; private set; }
        public TextBox InputTextBox;
        private Button SearchForFolders;
        private Button OKButton;
        private Button CloseButton;

        public InputBox()
        {
            this.TextResult = null;
            this.InitializeComponent();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Directory.Exists is false for blank or malformed text too, so those cases show the
            // same message.
            if (!Directory.Exists(this.InputTextBox.Text))
            {
                MessageBox.Show("This directory does not exist.", "PELVETO Script Placer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            this.TextResult = this.InputTextBox.Text;
            // OK sets no DialogResult, so a caller of ShowDialog should test TextResult for null
            // rather than rely on the returned result.
            this.Close();
        }

        private void SearchForFolders_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog FBD = new FolderBrowserDialog();
            FBD.Description = "Select a new root folder.";
            FBD.RootFolder = Environment.SpecialFolder.MyComputer;
            FBD.ShowNewFolderButton = true;
            DialogResult res = FBD.ShowDialog();
            if (res != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // A cancelled browser leaves the typed text unchanged.
            this.InputTextBox.Text = FBD.SelectedPath;
        }

        private void InputBox_Load(object sender, EventArgs e)
        {
            // The cast throws if the registry read returns anything other than a string or null.
            this.InputTextBox.Text = (string)Form1.ReadFromRegistry(null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.InputTextBox = new TextBox();
            this.SearchForFolders = new Button();
            this.OKButton = new Button();
            this.CloseButton = new Button();
            this.SuspendLayout();
            this.InputTextBox.Location = new Point(12, 12);
            this.InputTextBox.Name = "InputTextBox";
            this.InputTextBox.Size = new Size(233, 20);
            this.InputTextBox.TabIndex = 0;
            this.SearchForFolders.Location = new Point(251, 11);
            this.SearchForFolders.Name = "SearchForFolders";
            this.SearchForFolders.Size = new Size(31, 20);
            this.SearchForFolders.TabIndex = 1;
            this.SearchForFolders.Text = "...";
            this.SearchForFolders.UseVisualStyleBackColor = true;
            this.SearchForFolders.Click += new EventHandler(this.SearchForFolders_Click);
            this.OKButton.Location = new Point(207, 41);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.CloseButton.Location = new Point(126, 41);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 23);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "Cancel";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new Size(294, 76);
            this.ControlBox = false;
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.SearchForFolders);
            this.Controls.Add(this.InputTextBox);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PELVETO Script Placer - Select Root";
            this.Load += new EventHandler(this.InputBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
