namespace Utils.MessageBoxExLib
{
    /// <summary>
    /// The answer of a MessageBoxExHelper box. Result is the Value of the button clicked, "Result-"
    /// and its text, or null when the box closed without one; ApplyToAll is the check box.
    /// </summary>
    public class MBEHResult
    {
        public string Result { get; set; }
        public bool ApplyToAll { get; set; }
    }
}
