/*
 * Drives the pole device's camera view. On load it powers the pole, waits for it to report on,
 * reads the active camera and its exposure mode, and starts a one-minute battery poll. Buttons
 * switch or rotate cameras, toggle the lamp, start the video, save a snapshot to the report folder
 * and step exposure or gain through fixed preset lists. The exposure field doubles as the mode
 * flag: a negative value means automatic control. Each of the four step handlers first calls
 * EnsureManual, so the pole is switched to manual and the presets start from the device's current
 * values. The camera field mirrors the pole's selected camera and is the one used for exposure and
 * gain reads.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ArgusDevice;

namespace Argus2
{
    public partial class CameraForm : Form
    {
        public CameraForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A negative value marks automatic exposure and gain; -10 is only a sentinel, tested with
        /// &lt; 0 and &gt; 0. Manual values are multiplied by 1000 for display in milliseconds.
        /// </summary>
        double exposure = -10;
        double gain = 1;

        /// <summary>
        /// Preset steps in ascending order; the step handlers rely on the first and last entries
        /// being the minimum and maximum.
        /// </summary>
        double[] exposures = new double[] { 0.002, 0.004, 0.006, 0.008, 0.012, 0.01667, 0.025, 0.03333, 0.045 };
        double[] gains = new double[] { 1,2, 4, 8, 16, 32 };

        /// <summary>
        /// Mirrors the camera selected on the pole; exposure and gain are read for this camera.
        /// </summary>
        Camera camera = Camera.camLeft;
        /// <summary>
        /// Exposure is shown in milliseconds rounded to a whole number and gain with an x prefix,
        /// so an exposure of 0.01667 shows as 17 мс and a gain of 4 as x4.
        /// </summary>
        private void ShowExposure()
        {
            lblExposure.Text = String.Format("{0:#####0} мс", exposure * 1000);
            lblGain.Text = String.Format("x{0:#0}", gain);
        }

        /// <summary>
        /// Lights the one indicator matching the camera; a value outside the four cameras hides
        /// them all.
        /// </summary>
        private void ShowCamera(Camera cam)
        {
            picCam1.Visible = cam == Camera.camLeft;
            picCam2.Visible = cam == Camera.camRight;
            picCam3.Visible = cam == Camera.camBack;
            picCam4.Visible = cam == Camera.camBottom;
        }

        /// <summary>
        /// Acts only in automatic mode, loading the device's current exposure and gain so the
        /// following step starts from the real setting rather than the sentinel.
        /// </summary>
        private void EnsureManual()
        {
            if (exposure < 0)
            {
                poleArgus.AutoControl = false;
                exposure = poleArgus.GetExposure(camera);
                gain = poleArgus.GetGain(camera);
            }
        }

        private void frmCamera_Load(object sender, EventArgs e)
        {
            try
            {
                // Rereads the persisted settings so the video source is the last saved value.
                Properties.Settings.Default.Reload();
                poleArgus.VideoSource = Properties.Settings.Default.VideoSource;
                poleArgus.SetFirstPort();
                poleArgus.On = true;

                // Polls once a second while pumping window messages so the form stays responsive,
                // and gives up when the seconds part of the elapsed time passes 10; loading
                // continues either way.
                DateTime dt = DateTime.Now;
                while (!poleArgus.On)
                {
                    Thread.Sleep(1000);
                    Application.DoEvents();
                    if ((DateTime.Now - dt).Seconds > 10) break;
                }
                // The timer first fires only after its 60 s interval, so the handler is called
                // once directly to show the charge at once.
                tmBattery.Enabled = true;
                tmBattery_Tick(sender, e);

                // If the pole cannot report its camera, the left camera is used, matching the
                // field's initial value.
                try
                {
                    camera = poleArgus.Camera;
                }
                catch
                {
                    camera = Camera.camLeft;
                }

                // In auto mode the sentinel is restored and both labels show the auto text;
                // otherwise the current manual values are read and shown.
                if (poleArgus.GetAutoExposure(camera))
                {
                    exposure = -10;
                    lblExposure.Text = "АВТО";
                    lblGain.Text = "АВТО";
                }
                else
                {
                    exposure = poleArgus.GetExposure(camera);
                    gain = poleArgus.GetGain(camera);
                    ShowExposure();
                }
                ShowCamera(camera);
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void frmCamera_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The timer is stopped first so a tick cannot query the pole after it has been
                // switched off.
                tmBattery.Enabled = false;                
                poleArgus.StopCamera();
                poleArgus.On = false;
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }

        }

        /// <summary>
        /// Each camera button sets the pole first; if that throws, the field and indicators keep
        /// their old state and so stay in step with the device.
        /// </summary>
        private void btnCam1_Click(object sender, EventArgs e)
        {
            try
            {
                poleArgus.Camera = Camera.camLeft;
                camera = Camera.camLeft;
                ShowCamera(Camera.camLeft);
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void btnCam2_Click(object sender, EventArgs e)
        {
            try
            {
                poleArgus.Camera = Camera.camRight;
                camera = Camera.camRight;
                ShowCamera(Camera.camRight);
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void btnCam3_Click(object sender, EventArgs e)
        {
            try
            {
                poleArgus.Camera = Camera.camBack;
                camera = Camera.camBack;
                ShowCamera(Camera.camBack);
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void btnCam4_Click(object sender, EventArgs e)
        {
            try
            {
                poleArgus.Camera = Camera.camBottom;
                camera = Camera.camBottom;
                ShowCamera(Camera.camBottom);
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void btnCamRotateFwd_Click(object sender, EventArgs e)
        {
            try
            {
                // The pole decides which camera comes next, so the selection is read back from it
                // rather than computed here.
                poleArgus.RotateCameras();
                camera = poleArgus.Camera;
                ShowCamera(camera);
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void btnLampOn_Click(object sender, EventArgs e)
        {
            try
            {

                poleArgus.Lamp = true;
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void btnLampOff_Click(object sender, EventArgs e)
        {
            try
            {

                poleArgus.Lamp = false;
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the video, which the pole renders into picCam, its video container.
                poleArgus.StartCamera();
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void btnShot_Click(object sender, EventArgs e)
        {
            try
            {
                // CreateDirectory does nothing when the folder exists. The timestamp name sorts
                // chronologically and includes milliseconds, so quick successive shots get
                // distinct files.
                string folder = Properties.Settings.Default.ReportFolder;
                Directory.CreateDirectory(folder);
                poleArgus.SaveImage(Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff") + ".jpg"));
            }
            catch (Exception ex)
            {
                ShowError.Show(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            // The report form is modal and is disposed once it closes.
            using (ReportForm form = new ReportForm())
            {
                form.ShowDialog();
            }

        }

        /// <summary>
        /// A positive exposure means manual mode, so this switches to auto and restores the
        /// sentinel; otherwise it switches to manual and loads the device's current values.
        /// </summary>
        private void picExpAuto_Click(object sender, EventArgs e)
        {
            if (exposure > 0)
            {
                exposure = -10;                
                poleArgus.AutoControl = true;
                lblExposure.Text = "АВТО";
                lblGain.Text = "АВТО";
            }
            else
            {
                poleArgus.AutoControl = false;
                exposure = poleArgus.GetExposure(camera);
                gain = poleArgus.GetGain(camera);
                ShowExposure();
            }
        }

        private void picExpInc_Click(object sender, EventArgs e)
        {
            EnsureManual();
            // Moves to the smallest preset above the current value, so an in-between value read
            // from the device snaps upward: 0.009 becomes 0.012. At or above 0.045 it stays at the
            // last preset, and the guard keeps Min from running on an empty sequence.
            if (exposure < exposures[exposures.Length - 1])
                exposure = exposures.Where(x => x > exposure).Min();
            else
                exposure = exposures[exposures.Length - 1];
            poleArgus.Exposure = exposure;
            ShowExposure();
        }

        private void picExpDec_Click(object sender, EventArgs e)
        {
            EnsureManual();
            // Mirror of the increase: 0.009 becomes 0.008, and anything at or below 0.002 is
            // clamped to the first preset.
            if (exposure > exposures[0])
                exposure = exposures.Where(x => x < exposure).Max();
            else
                exposure = exposures[0];
            poleArgus.Exposure = exposure;
          
            ShowExposure();
        }

        private void picGainInc_Click(object sender, EventArgs e)
        {
            EnsureManual();
            // Same stepping over the gain presets: a device gain of 3 becomes 4, and 32 or above
            // stays at 32.
            if (gain < gains[gains.Length - 1])
                gain = gains.Where(x => x > gain).Min();
            else
                gain = gains[gains.Length - 1];
            poleArgus.Gain = gain;
            ShowExposure();
        }

        private void picGainDec_Click(object sender, EventArgs e)
        {
            EnsureManual();
            // A gain of 3 becomes 2; 1 or below is clamped to 1.
            if (gain > gains[0])
                gain = gains.Where(x => x < gain).Max();
            else
                gain = gains[0];
            poleArgus.Gain = gain;
            ShowExposure();
        }

        private void tmBattery_Tick(object sender, EventArgs e)
        {
            // Charge is scaled by Maximum, 1000, so a charge of 0.15 gives 150. That is below 200
            // (a fifth) but not below 100 (a tenth), so the bar turns yellow.
            cpbBattery.Value = Convert.ToInt32(poleArgus.Charge * cpbBattery.Maximum);
            if (cpbBattery.Value < cpbBattery.Maximum / 10) cpbBattery.BarColor = Color.Red;
            else if (cpbBattery.Value < cpbBattery.Maximum / 5) cpbBattery.BarColor = Color.Yellow;
            else cpbBattery.BarColor = Color.Lime;
        }
    }
}
