namespace IvueGX
{
    /// <summary>
    /// A "please wait" display over UIProgress: Begin shows the FormProgress2 window with Message
    /// as its header, and Cancel closes it; Cancel may be called more than once.
    /// </summary>
    public class WaitProgress
    {
        private UIProgress _progress = new UIProgress();

        public string Message { get; set; }

        public void Begin()
        {
            _progress.Invoke();
            // After Invoke, because the form's Load clears the header.
            _progress.SetHeader(Message);
        }

        public void Cancel()
        {
            _progress.Close();
        }
    }
}
