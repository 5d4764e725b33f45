using System.Windows.Forms;

namespace IvueGX
{
    /// <summary>
    /// The small pop-up beside the word under the mouse during click indexing: it shows the field
    /// that a click fills and the word that goes into it. It never takes the focus, so the index
    /// field keeps it.
    /// </summary>
    public partial class FormHighlightTrack : Form
    {
        public FormHighlightTrack()
        {
            InitializeComponent();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void SetFieldName(string name)
        {
            lblFieldName.Text = name;
        }

        public void SetFieldValue(string value)
        {
            lblFieldValue.Text = value;
        }
    }
}
