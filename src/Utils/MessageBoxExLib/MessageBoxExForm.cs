/*
 * Builds a fixed-border dialog at run time: a top-down panel stacks a message row (an optional
 * icon and the text), an optional check box, and one button per entry of the ';'-separated Buttons
 * string. Nothing is returned; the caller reads Answer after the box has closed. If the box was
 * closed without a button, Answer is still the empty MBEHResult made in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Utils.MessageBoxExLib
{
    /// <summary>
    /// The box that MessageBoxExHelper shows. Each button is made from a MessageBoxExButton whose
    /// Value is "Result-" and its text; clicking one puts that Value and the check box in Answer and
    /// closes the box.
    /// </summary>
    public class MessageBoxExForm : Form
    {
        public MBEHResult Answer { get; private set; }
        /// <summary>
        /// Only created when ShowApplyToAll is true; the click handler tests it for null, so
        /// without the check box ApplyToAll is always reported as false.
        /// </summary>
        private CheckBox ApplyToAllCheckBox;

        public MessageBoxExForm(string Text, string Caption, string Buttons, bool ShowApplyToAll, MessageBoxExIcon Icon)
        {
            this.Answer = new MBEHResult();
            this.Text = Caption;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            FlowLayoutPanel Rows = new FlowLayoutPanel();
            Rows.FlowDirection = FlowDirection.TopDown;
            Rows.AutoSize = true;
            Rows.Padding = new Padding(8);

            FlowLayoutPanel MessageRow = new FlowLayoutPanel();
            MessageRow.AutoSize = true;
            if (Icon != MessageBoxExIcon.None)
            {
                PictureBox IconBox = new PictureBox();
                IconBox.Size = new Size(32, 32);
                // Every icon other than None and Question shows the system information icon.
                IconBox.Image = (Icon == MessageBoxExIcon.Question ? SystemIcons.Question : SystemIcons.Information).ToBitmap();
                MessageRow.Controls.Add(IconBox);
            }
            Label MessageLabel = new Label();
            MessageLabel.AutoSize = true;
            MessageLabel.Text = Text;
            MessageRow.Controls.Add(MessageLabel);
            Rows.Controls.Add(MessageRow);

            if (ShowApplyToAll)
            {
                this.ApplyToAllCheckBox = new CheckBox();
                this.ApplyToAllCheckBox.AutoSize = true;
                this.ApplyToAllCheckBox.Text = "Apply to all";
                Rows.Controls.Add(this.ApplyToAllCheckBox);
            }

            FlowLayoutPanel ButtonRow = new FlowLayoutPanel();
            ButtonRow.AutoSize = true;
            // Split keeps empty entries, so "Yes;;No" gives three buttons, one with no text; a
            // null Buttons string throws here.
            foreach (string Name in Buttons.Split(';'))
            {
                MessageBoxExButton Item = new MessageBoxExButton();
                Item.Text = Name;
                Item.Value = "Result-" + Name;
                Button ItemButton = new Button();
                ItemButton.AutoSize = true;
                ItemButton.Text = Item.Text;
                // Each pass declares its own Item, so every handler reports the button it belongs
                // to: with "Yes;No;Yes, but save a backup", the third button sets Result to
                // "Result-Yes, but save a backup".
                ItemButton.Click += delegate
                {
                    this.Answer.Result = Item.Value;
                    this.Answer.ApplyToAll = this.ApplyToAllCheckBox != null && this.ApplyToAllCheckBox.Checked;
                    this.Close();
                };
                ButtonRow.Controls.Add(ItemButton);
            }
            Rows.Controls.Add(ButtonRow);
            this.Controls.Add(Rows);
        }
    }
}
