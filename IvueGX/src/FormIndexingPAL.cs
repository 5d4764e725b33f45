using System.Windows.Forms;

namespace IvueGX
{
    /// <summary>
    /// Edits an access level (0 to 99); the caller fills labelAssoc with what the level belongs
    /// to and reads nudPAL after OK.
    /// </summary>
    public partial class FormIndexingPAL : Form
    {
        public FormIndexingPAL()
        {
            InitializeComponent();
        }
    }
}
