using System;
using System.Windows.Forms;

namespace IvueGX
{
    /// <summary>
    /// Edits the comment and access level of a redaction zone. OK applies them to the selected
    /// zone; "Apply to All" closes with Yes and sets isSetAll, so they go to every zone.
    /// </summary>
    public partial class FormZone : Form
    {
        public bool isCommentEnabled = false;
        public bool isSetAll = false;

        public FormZone()
        {
            InitializeComponent();
        }

        public string Comment
        {
            get { return tbxComment.Text; }
            set { tbxComment.Text = value; }
        }

        public int PermAccessLevel
        {
            get { return (int)nudPAL.Value; }
            set { nudPAL.Value = value; }
        }

        private void FormZone_Load(object sender, EventArgs e)
        {
            tbxComment.Enabled = isCommentEnabled;
        }

        private void btnSetAll_Click(object sender, EventArgs e)
        {
            isSetAll = true;
        }
    }
}
