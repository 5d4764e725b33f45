using System.Windows.Forms;

namespace IvueGX
{
    /// <summary>
    /// Asks for a correct value in place of an invalid one during a bulk import; Cancel stops
    /// the import.
    /// </summary>
    public partial class FormBFCCorrect : Form
    {
        public FormBFCCorrect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The invalid value; it is also the starting text of the correction.
        /// </summary>
        public string ActualValue
        {
            set { tbxActualValue.Text = value; tbxCorrectValue.Text = value; }
        }

        public string CorrectValue
        {
            get { return tbxCorrectValue.Text; }
        }
    }
}
