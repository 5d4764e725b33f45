using System.Windows.Forms;

namespace IvueGX
{
    /// <summary>
    /// Edits the default value that an unmapped index takes in the bulk folder creator.
    /// </summary>
    public partial class FormBFCDefault : Form
    {
        public FormBFCDefault()
        {
            InitializeComponent();
        }

        public string IndexName
        {
            set { lblIndexName.Text = value; }
        }

        public string DefaultValue
        {
            get { return tbxDefaultValue.Text; }
            set { tbxDefaultValue.Text = value; }
        }
    }
}
