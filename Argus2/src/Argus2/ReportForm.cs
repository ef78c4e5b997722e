/*
 * Lists the .jpg snapshots in the configured report folder and previews the one the user picks.
 * The list holds FileInfo objects and shows them by Name. Picking one loads a copy of that file
 * into the picture box. Any load failure is shown in a message box and goes no further.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Argus2
{
    public partial class ReportForm : Form
    {
        public ReportForm()
        {
            InitializeComponent();
        }

        private void ReportForm_Load(object sender, EventArgs e)
        {
            // Снимки из папки отчёта, новые первыми; без папки список остаётся пустым.
            DirectoryInfo folder = new DirectoryInfo(Properties.Settings.Default.ReportFolder);
            // GetFiles searches only the top folder, so shots in subfolders are not listed.
            if (folder.Exists)
                lstShots.Items.AddRange(folder.GetFiles("*.jpg").OrderByDescending(f => f.LastWriteTime).ToArray());
        }

        private void lstShots_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Image old = picShot.Image;
                // Снимок копируется, чтобы файл не оставался открытым.
                using (Image image = Image.FromFile(((FileInfo)lstShots.SelectedItem).FullName))
                {
                    picShot.Image = new Bitmap(image);
                }
                // The previous image is disposed only after the new one is assigned, so the
                // picture box never points at a disposed image.
                if (old != null) old.Dispose();
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }
    }
}
