/*
 * xUnit tests of ArgusPole and CRC8Calc. They cover the CRC check value, retries against replies
 * with a bad CRC, the gain and exposure limits, the battery charge curve, and stopping the video
 * when the pole is disposed. OpenPole derives from ArgusPole only so the tests can call its
 * protected charge and frame helpers. The tests that need a device take one from StandIn and
 * dispose of it at the end.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Threading;
using ArgusDevice;
using Xunit;

namespace ArgusTests
{
    public class ArgusPoleTests
    {
        /// <summary>
        /// Открывает защищённые методы столба для проверки расчётов
        /// </summary>
        class OpenPole : ArgusPole
        {
            public double ChargeAt(double current, double voltage) { return GetCharge(current, voltage); }
            /// <summary>
            /// Reads one register back as raw bytes, so a test can check the code that a property
            /// wrote, not the value the property reports.
            /// </summary>
            public int Register(byte register) { return ReadByte(GetBytes(ReadAllCams, register, 0x55)); }
        }

        [Fact]
        public void CrcCheckValue()
        {
            // 0xA1 is the published CRC-8/MAXIM check value for the ASCII text "123456789".
            Assert.Equal(0xA1, new CRC8Calc(CRC8_POLY.CRC8_DALLAS_MAXIM).Checksum(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void RetriesUntilGoodReplyOrThrowsWithLastReply()
        {
            using (StandIn noisy = StandIn.Own("--noise", "9"))
            using (ArgusPole pole = new ArgusPole { PortName = noisy.Link, Retrains = 5 })
            {
                // Пять неверных ответов исчерпывают попытки, оставшиеся четыре - нет.
                DeviceException ex = Assert.Throws<DeviceException>(() => pole.On);
                // 0x3C is address 7, operation 4, a read of the power byte. In the emulator that
                // byte starts at 02. Only the first three bytes are compared because the fourth
                // one is the corrupted CRC.
                Assert.StartsWith("3C AA 02 ", ex.Message);
                // The second read uses up the four remaining bad replies and then gets a good one,
                // so it returns a value and does not throw.
                Assert.False(pole.On);
                Assert.Throws<ArgumentOutOfRangeException>(() => pole.Retrains = 0);
            }
        }

        [Fact]
        public void GainCodesAndExposureLimit()
        {
            using (StandIn own = StandIn.Own())
            using (OpenPole pole = new OpenPole { PortName = own.Link })
            {
                pole.Gain = 6;
                Assert.Equal(40, pole.Register(0x15));
                Assert.Equal(6, pole.Gain);
                Assert.Throws<ArgumentOutOfRangeException>(() => pole.Exposure = pole.MaxExposure * 1.01);
            }
        }

        [Fact]
        public void ChargeBlendsCurvesAndClamps()
        {
            OpenPole pole = new OpenPole();
            // 6,22 В: 0,70129 по кривой 0,165 А и 0,711 по кривой 0,330 А; 0,198 А - пятая часть пути.
            Assert.Equal(0.70323, pole.ChargeAt(0.198, 6.22), 5);
            Assert.Equal(1, pole.ChargeAt(0.165, 7));
            Assert.Equal(0, pole.ChargeAt(0.165, 4));
            // Currents above the top curve are expected to give the same result, as are currents
            // below the lowest curve.
            Assert.Equal(pole.ChargeAt(9.9, 5.5), pole.ChargeAt(20, 5.5));
            Assert.Equal(pole.ChargeAt(0.165, 6.3), pole.ChargeAt(0.01, 6.3));
        }

        [Fact]
        public void StartCameraWithoutCameraThrows()
        {
            // Nothing listens on a free port, so the first frame request fails at once and its
            // WebException is expected to reach the caller.
            using (ArgusPole pole = new ArgusPole { VideoSource = "http://127.0.0.1:" + StandIn.FreePort() + "/" })
                Assert.Throws<WebException>(() => pole.StartCamera());
        }

        [Fact]
        public void DisposedPoleStopsVideo()
        {
            // The pole is declared outside the using block so it can still be inspected after the
            // container has disposed of it.
            ArgusPole pole;
            using (Container container = new Container())
            {
                // Как в CameraForm: столб в контейнере формы, камера общего эмулятора
                pole = new ArgusPole(container) { PortName = StandIn.Shared.Link, VideoSource = Argus2.Properties.Settings.Default.VideoSource };
                // WebCam sets worker back to null only after CloseConnection has joined the
                // thread.
                pole.StartCamera();
            }
            // Контейнер освобождает столб через Component.Dispose, а с ним и видеопоток
            Assert.Null(StandIn.Field<Thread>(StandIn.Field<WebCam>(pole, "webCam"), "worker"));
        }
    }
}
