/*
 * xUnit tests that drive CameraForm through its private controls. Each test runs inside
 * WithCameraForm, reaches controls and the form's poleArgus by field name through Field, and
 * presses buttons with Click. The results are checked on the form's own labels and picture boxes,
 * and also through poleArgus or SharedPole(). The expected values follow from the emulator's
 * starting registers and its default battery of 6.22 V at 0.165 A.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Form;
using System.Windows.Forms;
using Argus2;
using ArgusDevice;
using Xunit;
using static ArgusTests.StandIn;

namespace ArgusTests
{
    public class CameraFormTests
    {
        [Fact]
        public void StartPowersCamerasOnAndShowsAutoMode()
        {
            WithCameraForm(form =>
            {
                ArgusPole pole = SharedPole();
                Assert.True(pole.On);
                Assert.Equal("АВТО", Field<Label>(form, "lblExposure").Text);
                Assert.Equal("АВТО", Field<Label>(form, "lblGain").Text);
                // The Camera values 1 to 4 map to the picture boxes picCam1 to picCam4.
                Assert.True(Field<PictureBox>(form, "picCam" + (int)pole.Camera).Visible);
            });
        }

        [Fact]
        public void CloseTurnsCamerasOff()
        {
            // The action is empty because the check runs only after WithCameraForm has closed the
            // form.
            WithCameraForm(form => { });
            Assert.False(SharedPole().On);
        }

        [Fact]
        public void CameraButtonsAndRotation()
        {
            WithCameraForm(form =>
            {
                ArgusPole poleArgus = Field<ArgusPole>(form, "poleArgus");
                Click(form, "btnCam3");
                Assert.Equal(Camera.camBack, poleArgus.Camera);
                Assert.True(Field<PictureBox>(form, "picCam3").Visible);
                Assert.False(Field<PictureBox>(form, "picCam1").Visible);

                Click(form, "btnCam4");
                // In the emulator, forward rotation sets shown to shown % 4 + 1, so 4 becomes 4 %
                // 4 + 1 = 1.
                Click(form, "btnCamRotateFwd");
                Assert.Equal(Camera.Cam1, poleArgus.Camera);
                Assert.True(Field<PictureBox>(form, "picCam1").Visible);

                // Backward rotation in the emulator is (shown + 2) % 4 + 1, so 1 becomes 3 % 4 + 1
                // = 4.
                poleArgus.RotateCameras(false);
                Assert.Equal(Camera.Cam4, poleArgus.Camera);
                // Only 1 to 4 are valid camera numbers, so 5 is expected to be rejected.
                Assert.Throws<InvalidCameraException>(() => poleArgus.Camera = (Camera)5);
            });
        }

        [Fact]
        public void LampButtons()
        {
            WithCameraForm(form =>
            {
                Click(form, "btnLampOn");
                Assert.True(SharedPole().Lamp);
                Click(form, "btnLampOff");
                Assert.False(SharedPole().Lamp);
            });
        }

        [Fact]
        public void ExposureAndGainSteps()
        {
            WithCameraForm(form =>
            {
                ArgusPole poleArgus = Field<ArgusPole>(form, "poleArgus");
                // Эмулятор начинает с экспозиции 00 85 00 (0,0100 с); следующая в таблице - 12 мс.
                Click(form, "picExpInc");
                // Any manual exposure step is expected to switch off automatic control.
                Assert.False(poleArgus.AutoControl);
                Assert.Equal("12 мс", Field<Label>(form, "lblExposure").Text);
                Assert.Equal(0.012, poleArgus.Exposure, 3);

                // One step down from the starting gain register value is expected to give the
                // lowest gain, x1.
                Click(form, "picGainDec");
                Assert.Equal("x1", Field<Label>(form, "lblGain").Text);
                Assert.Equal(1, poleArgus.Gain);

                // A single press of the auto button is expected to reset both exposure and gain to
                // automatic.
                Click(form, "picExpAuto");
                Assert.True(poleArgus.AutoControl);
                Assert.Equal("АВТО", Field<Label>(form, "lblExposure").Text);
                Assert.Equal("АВТО", Field<Label>(form, "lblGain").Text);
            });
        }

        [Fact]
        public void BatteryBarShowsChargeInItsColour()
        {
            WithCameraForm(form =>
            {
                // Общий эмулятор: 6,22 В при 0,165 А.
                ColorProgressBar cpbBattery = Field<ColorProgressBar>(form, "cpbBattery");
                // At 6.22 V on the 0.165 A curve the charge is 0.70129, and the bar shows it in
                // thousandths as 701.
                Assert.Equal(701, cpbBattery.Value);
                Assert.Equal(Color.Lime.ToArgb(), FillColor(cpbBattery).ToArgb());

                // The pole is pointed at a separate low battery emulator for a single reading and
                // then pointed back.
                using (StandIn low = Own("--battery", "5.30", "0.165"))
                {
                    ArgusPole poleArgus = Field<ArgusPole>(form, "poleArgus");
                    poleArgus.PortName = low.Link;
                    Timer tmBattery = Field<Timer>(form, "tmBattery");
                    // OnTick is protected, so it is called through reflection to run the battery
                    // update now instead of waiting for the timer's interval.
                    typeof(Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tmBattery, new object[] { EventArgs.Empty });
                    // This is restored before the low battery emulator is disposed, so the rest of
                    // the test and the form's close still reach a live port.
                    poleArgus.PortName = Shared.Link;
                }
                // At 5.30 V the bar is expected to drop to 20 and turn red.
                Assert.Equal(20, cpbBattery.Value);
                Assert.Equal(Color.Red.ToArgb(), FillColor(cpbBattery).ToArgb());
            });
        }

        /// <summary>
        /// Цвет начала заливки полосы, нарисованной в картинку
        /// </summary>
        private static Color FillColor(ColorProgressBar bar)
        {
            using (Bitmap bitmap = new Bitmap(bar.Width, bar.Height))
            {
                bar.DrawToBitmap(bitmap, new Rectangle(0, 0, bar.Width, bar.Height));
                // The pixel at x = 2, halfway down, sits just inside the left end of the bar,
                // where the fill begins.
                return bitmap.GetPixel(2, bar.Height / 2);
            }
        }

        [Fact]
        public void ConnectShowsPictureAndShotSavesIt()
        {
            WithCameraForm(form =>
            {
                Click(form, "btnConnect");
                Image picture = Field<PictureBox>(form, "picCam").Image;
                Assert.Equal(new Size(640, 480), picture.Size);
                // The emulator paints the picture black only when bit 0 of its power byte is
                // clear. Pixel (5, 5) lies outside the text that starts at (40, 40), so a
                // non-black pixel shows the cameras are powered.
                Assert.NotEqual(Color.Black.ToArgb(), ((Bitmap)picture).GetPixel(5, 5).ToArgb());

                string saved = Path.GetTempFileName();
                Field<ArgusPole>(form, "poleArgus").SaveImage(saved);
                using (Image image = Image.FromFile(saved))
                    Assert.Equal(new Size(640, 480), image.Size);

                // A fresh folder makes Single() fail if the shot button saved no file or more than
                // one.
                string folder = Path.Combine(Path.GetTempPath(), "argus-report-" + Guid.NewGuid().ToString("N"));
                Argus2.Properties.Settings.Default.ReportFolder = folder;
                Click(form, "btnShot");
                string shot = Directory.GetFiles(folder, "*.jpg").Single();
                using (Image image = Image.FromFile(shot))
                    Assert.Equal(new Size(640, 480), image.Size);
            });
        }
    }
}
