using System;
using System.Windows.Forms;

namespace IvueGX
{
    /// <summary>
    /// Asks what happens to a document after its commit. In: _postCommitOption, 1 when some of
    /// its pages were not assigned. Out: _postCommitAction, 1 keep the document, 2 delete the
    /// committed pages and keep the rest, 3 delete the document, 0 (Cancel) leave it as it is.
    /// </summary>
    public partial class FormIndexingPostCommit : Form
    {
        public int _postCommitOption = 0;
        public int _postCommitAction = 0;

        public FormIndexingPostCommit()
        {
            InitializeComponent();
        }

        private void FormIndexingPostCommit_Load(object sender, EventArgs e)
        {
            if (_postCommitOption == 1)
            {
                lblInfo.Text = "Some pages of the document were not assigned.";
                rbPreserveUnindexed.Checked = true;
            }
            else
            {
                lblInfo.Text = "All pages of the document were committed.";
                rbDeleteDocument.Checked = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rbPreserveDocument.Checked) _postCommitAction = (int)PostCommitActions.PreserveDocument;
            else if (rbPreserveUnindexed.Checked) _postCommitAction = (int)PostCommitActions.PreserveUnindexed;
            else if (rbDeleteDocument.Checked) _postCommitAction = (int)PostCommitActions.DeleteDocument;
        }
    }
}
