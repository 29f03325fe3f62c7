/*
 * Holds the text, value, help text and cancel flag of one button as plain settable properties.
 * Nothing here checks or reacts to the values, and each backing field starts as null or false.
 */
namespace Utils.MessageBoxExLib
{
    public class MessageBoxExButton
    {
        private string _text;
        private string _value;
        private string _helpText;
        private bool _isCancelButton;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string HelpText
        {
            get { return _helpText; }
            set { _helpText = value ; }
        }

        public bool IsCancelButton
        {
            get { return _isCancelButton; }
            set { _isCancelButton = value; }
        }
    }
}
