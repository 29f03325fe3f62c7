namespace Utils.MessageBoxExLib
{
    public static class MessageBoxExHelper
    {
        /// <summary>
        /// Shows a modal box with one button for each ';'-separated name in Buttons, and an "Apply to
        /// all" check box when ShowApplyToAll is set. Returns once the box is closed.
        /// </summary>
        public static MBEHResult Show(string Text, string Caption, string Buttons, bool ShowApplyToAll, MessageBoxExIcon Icon)
        {
            using (MessageBoxExForm Box = new MessageBoxExForm(Text, Caption, Buttons, ShowApplyToAll, Icon))
            {
                Box.ShowDialog();
                return Box.Answer;
            }
        }
    }
}
