using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IvueGX;
using IvueGX.LangResources;
using Xunit;

namespace GX.Tests
{
    /// <summary>IvueGX's resources: the forms built through ComponentResourceManager and the strings the code formats.</summary>
    [Collection("IvueGX")]
    public class IvueGXResourcesTests
    {
        // The layout, texts, combo items and image lists of the forms come from their .resx files,
        // which sit in src/ and are found under the forms' own type names; the strings passed to
        // string.Format carry their placeholders, and FixString turns a literal "\n" into a line break.
        [Fact]
        public void FormsAndStrings_ComeFromTheResources()
        {
            using (FormConfig form = new FormConfig())
            {
                Assert.Equal("Configuration", form.Text);
                Assert.Equal(new Size(400, 225), form.ClientSize);
                ComboBox runAs = form.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<ComboBox>()).Single();
                Assert.Equal(new object[] { "Normal", "Minimized", "Hidden" }, runAs.Items.Cast<object>());
            }
            using (FormIndexingControl control = new FormIndexingControl())
            {
                Assert.Equal(new Size(215, 20), control.Controls["lblSubfolders"].Size);
                ImageList images = ((TreeView)control.Controls["treeViewSubfolders"]).ImageList;
                Assert.Equal(27, images.Images.Count);
                Assert.Equal(16, images.Images.IndexOfKey("NodeSubfolder"));
            }
            Assert.Equal("Check in Daily", string.Format(Resource.IDS_IC_CHECKINWITHNAME, "Daily"));
            Assert.Equal("Put 12 before 15", string.Format(Resource.IDS_IC_COMBINE_BEFORE, 12, 15));
            string duplicate = string.Format(Resource.IDS_IC_FOLDEREXISTSASKAPPEND.FixString(), "CLAIMNO=7");
            Assert.Contains(Environment.NewLine + "CLAIMNO=7" + Environment.NewLine, duplicate);
            Assert.Equal("2024-03-05 14:30", new DateTime(2024, 3, 5, 14, 30, 0).ToString(Resource.IDS_IDL_CREATETIMEFORMAT));
        }
    }
}
