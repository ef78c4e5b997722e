using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Argus2;
using ArgusDevice;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ArgusTests
{
    /// <summary>
    /// Запущенный эмулятор столба (stubs/PoleStub); завершается, когда закрывается его стандартный ввод
    /// </summary>
    sealed class StandIn : IDisposable
    {
        /// <summary>
        /// Общий эмулятор на /dev/ttyUSB0 и порту 8080, который находит CameraForm, на весь прогон
        /// </summary>
        public static readonly StandIn Shared = new StandIn("/dev/ttyUSB0", 8080);

        private readonly Process process;

        public string Link { get; }

        public StandIn(string link, int port, params string[] options)
        {
            Link = link;
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PoleStub.exe");
            process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --link {1} --http {2} {3}", exe, link, port, string.Join(" ", options)))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            Assert.Equal("ready", process.StandardOutput.ReadLine());
        }

        /// <summary>
        /// Отдельный эмулятор со своей ссылкой и своим HTTP-портом
        /// </summary>
        public static StandIn Own(params string[] options)
        {
            return new StandIn(Path.Combine(Path.GetTempPath(), "argus-" + Guid.NewGuid().ToString("N")), FreePort(), options);
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            process.StandardInput.Close();
            process.WaitForExit();
        }

        /// <summary>
        /// Показывает CameraForm так, как её открывает программа, против общего эмулятора, и закрывает после проверки
        /// </summary>
        public static void WithCameraForm(Action<CameraForm> test)
        {
            Assert.Equal(Shared.Link, SerialPort.GetPortNames()[0]);
            CameraForm form = new CameraForm();
            form.Show();
            try
            {
                test(form);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Столб, подключённый к общему эмулятору, для проверки его состояния
        /// </summary>
        public static ArgusPole SharedPole()
        {
            return new ArgusPole { PortName = Shared.Link };
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Нажатие на элемент формы (OnClick вызывает его обработчики Click)
        /// </summary>
        public static void Click(object owner, string name)
        {
            Control control = Field<Control>(owner, name);
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
