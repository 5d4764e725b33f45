using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IvueGX;
using IvueGX.Properties;
using Xunit;

namespace GX.Tests
{
    public class IvueGXDialogsTests
    {
        // Bulk folder creator: the mapping saved for an application reads back column for column,
        // with the unmapped index keeping its default value.
        [Fact]
        public void BulkFolderConfig_ReadsBackTheSavedMappings()
        {
            BFCConfig config = new BFCConfig
            {
                ImportPath = @"C:\import\claims",
                Delimiter = "Semi Colon",
                HasHeaders = true,
                IndexFieldPosMappings = new[]
                {
                    new IndexFieldPos { IndexName = "CLAIMNO", FieldPos = 2, DefaultValue = "" },
                    new IndexFieldPos { IndexName = "REGION", FieldPos = -1, DefaultValue = "North & <East>" },
                },
            };

            BFCConfig back = BFCConfig.Deserialize(BFCConfig.Serialize(config));

            Assert.Equal(@"C:\import\claims", back.ImportPath);
            Assert.Equal("Semi Colon", back.Delimiter);
            Assert.True(back.HasHeaders);
            Assert.Equal(new[] { "CLAIMNO|2|", "REGION|-1|North & <East>" },
                back.IndexFieldPosMappings.Select(m => m.IndexName + "|" + m.FieldPos + "|" + m.DefaultValue));
        }

        // Configuration: an alternate server saved as "url|domain" comes back as its URL and domain.
        [Fact]
        public void SelectServer_SplitsTheChosenEntry()
        {
            StringCollection saved = Settings.Default.AltSPSList;
            Settings.Default.AltSPSList = new StringCollection { "/store/base|BASE", "/store/second|SECOND" };
            try
            {
                using (FormSelectSPS form = new FormSelectSPS())
                {
                    form.Show();
                    form.Controls.OfType<ListView>().Single().Items[1].Selected = true;
                    ((Button)form.AcceptButton).PerformClick();

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal("/store/second", form.URL);
                    Assert.Equal("SECOND", form.Domain);
                }
            }
            finally
            {
                Settings.Default.AltSPSList = saved;
            }
        }

        // Page extents: without the right to change the access level, the level and its Max and
        // Min buttons are locked.
        [Fact]
        public void PageExtents_WithoutTheAccessLevelRight_LocksTheLevel()
        {
            using (UCIndexingExtents extents = new UCIndexingExtents())
            {
                extents.InitControl(null, false, 3, "", "");
                Assert.Equal(new[] { false, false, false }, new[] { "nudLevel", "btnMax", "btnMin" }.Select(n => extents.Controls[n].Enabled));
            }
        }

        // Commit: the post-commit choice comes back as the code the commit acts on (1 keep the
        // document, 2 delete the committed pages, 3 delete the document); the choice offered first
        // depends on whether pages were left unassigned.
        [Theory]
        [InlineData(1, null, 2)]
        [InlineData(0, null, 3)]
        [InlineData(1, "Keep the whole document in the list", 1)]
        public void PostCommit_ReturnsTheChosenAction(int option, string choice, int action)
        {
            using (FormIndexingPostCommit form = new FormIndexingPostCommit())
            {
                form._postCommitOption = option;
                form.Show();
                if (choice != null)
                    form.Controls.OfType<RadioButton>().Single(r => r.Text == choice).Checked = true;
                ((Button)form.AcceptButton).PerformClick();

                Assert.Equal(action, form._postCommitAction);
            }
        }

        // Progress: the bar label draws the ticks it is given, and the progress dialog's border runs
        // along its edges when only a part of it is repainted.
        [Fact]
        public void Progress_DrawsTheBarAndTheBorderAtTheEdges()
        {
            using (Bitmap image = new Bitmap(401, 126))
            using (Graphics g = Graphics.FromImage(image))
            using (ProgressBarLabel label = new ProgressBarLabel { Size = new Size(200, 20), Tick = 50 })
            using (FormProgress2 form = new FormProgress2())
            {
                MethodInfo paint = typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic);
                paint.Invoke(label, new object[] { new PaintEventArgs(g, label.ClientRectangle) });
                Assert.Equal(Color.LawnGreen.ToArgb(), image.GetPixel(10, 10).ToArgb());

                MethodInfo background = typeof(Control).GetMethod("OnPaintBackground", BindingFlags.Instance | BindingFlags.NonPublic);
                background.Invoke(form, new object[] { new PaintEventArgs(g, new Rectangle(50, 5, 100, 110)) });
                Assert.Equal(Color.Orange.ToArgb(), image.GetPixel(0, 60).ToArgb());
                Assert.NotEqual(Color.Orange.ToArgb(), image.GetPixel(50, 60).ToArgb());
            }
        }
    }
}
