namespace IvueGX
{
    /// <summary>
    /// Shows a text, such as a document's AutoFill data, in the trace window's scrolling box.
    /// </summary>
    public class FormIndexingViewText : FormTrace
    {
        public void SetCaption(string caption)
        {
            Text = caption;
        }

        public void SetViewText(string text)
        {
            SetText(text);
        }
    }
}
