/*
 * Checks that ReportForm lists the .jpg files in a folder newest first and previews the selected
 * file, and that a missing folder leaves the list empty. Each file gets its own size and write
 * time, so both the order and the shown picture can be told apart.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Argus2;
using Xunit;
using static ArgusTests.StandIn;

namespace ArgusTests
{
    public class ReportFormTests
    {
        [Fact]
        public void ListsShotsNewestFirstAndShowsSelected()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "argus-report-" + Guid.NewGuid().ToString("N"))).FullName;
            // The older shot is 64x48. Sorted by write time it ends up second, so selecting index
            // 1 should show a 64x48 picture.
            SaveShot(Path.Combine(folder, "old.jpg"), new Size(64, 48), DateTime.Now.AddHours(-1));
            SaveShot(Path.Combine(folder, "new.jpg"), new Size(32, 24), DateTime.Now);
            Argus2.Properties.Settings.Default.ReportFolder = folder;
            using (ReportForm form = new ReportForm())
            {
                // Showing the form raises Load, and Load fills the list.
                form.Show();
                ListBox lstShots = Field<ListBox>(form, "lstShots");
                Assert.Equal(new[] { "new.jpg", "old.jpg" }, lstShots.Items.Cast<FileInfo>().Select(f => f.Name));
                lstShots.SelectedIndex = 1;
                Assert.Equal(new Size(64, 48), Field<PictureBox>(form, "picShot").Image.Size);
            }

            // This subfolder is never created, so Load finds no folder and adds nothing to the
            // list.
            Argus2.Properties.Settings.Default.ReportFolder = Path.Combine(folder, "missing");
            using (ReportForm form = new ReportForm())
            {
                form.Show();
                Assert.Empty(Field<ListBox>(form, "lstShots").Items);
            }
        }

        private static void SaveShot(string path, Size size, DateTime time)
        {
            using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
                bitmap.Save(path, ImageFormat.Jpeg);
            // The write time is set after saving, because saving the file sets it to the current
            // time.
            File.SetLastWriteTime(path, time);
        }
    }
}
