namespace Utils.MessageBoxExLib
{
    /// <summary>
    /// The picture shown beside the text; None shows nothing.
    /// </summary>
    public enum MessageBoxExIcon
    {
        None,
        Information,
        Question
    }
}
