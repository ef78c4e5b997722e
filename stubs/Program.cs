// Stand-in for the Argus pole, which these machines lack: a pseudo-terminal linked at /dev/ttyUSB0
// (or the path after --link) answers the pole's serial protocol, and http://127.0.0.1:8080/ (or the
// port after --http) answers each GET with one JPEG picture of its camera.
// Options: --battery VOLTS AMPERES (default 6.22 0.165), --noise N (the first N replies carry a
// wrong CRC). It prints "ready" once both are up, and ends, removing its link, when its standard
// input closes.
using System;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;

namespace PoleStub
{
    static class Program
    {
        [DllImport("libc")]
        static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termp, IntPtr winp);
        [DllImport("libc")]
        static extern IntPtr ttyname(int fd);
        [DllImport("libc")]
        static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")]
        static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")]
        static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")]
        static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")]
        static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")]
        static extern int symlink(string target, string link);
        [DllImport("libc")]
        static extern int unlink(string path);

        static void Main(string[] args)
        {
            string link = "/dev/ttyUSB0";
            int port = 8080;
            double volts = 6.22, amperes = 0.165;
            int noise = 0;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--link": link = args[++i]; break;
                    case "--http": port = int.Parse(args[++i]); break;
                    case "--battery":
                        volts = double.Parse(args[++i], CultureInfo.InvariantCulture);
                        amperes = double.Parse(args[++i], CultureInfo.InvariantCulture);
                        break;
                    case "--noise": noise = int.Parse(args[++i]); break;
                    default: throw new ArgumentException("Неизвестный параметр: " + args[i]);
                }
            }
            Pole pole = new Pole(volts, amperes, noise);

            int master, slave;
            if (openpty(out master, out slave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero) != 0) throw new Exception("openpty");
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            // Свой дескриптор slave остаётся открытым: программа открывает и закрывает порт на каждый обмен.
            unlink(link);
            if (symlink(Marshal.PtrToStringAnsi(ttyname(slave)), link) != 0) throw new Exception("symlink " + link);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();

            new Thread(() => Serve(master, pole)) { IsBackground = true }.Start();
            new Thread(() => Camera(listener, pole)) { IsBackground = true }.Start();
            Console.WriteLine("ready");

            while (Console.In.Read() >= 0) { }
            unlink(link);
        }

        /// <summary>
        /// Отвечает на команды, пришедшие в последовательный порт
        /// </summary>
        static void Serve(int master, Pole pole)
        {
            byte[] frame = new byte[4];
            byte[] buffer = new byte[1];
            int count = 0;
            while ((long)read(master, buffer, (IntPtr)1) == 1)
            {
                frame[count++] = buffer[0];
                if (count < 4) continue;
                count = 0;
                byte[] reply = pole.Answer(frame);
                write(master, reply, (IntPtr)reply.Length);
            }
        }

        /// <summary>
        /// Отдаёт по кадру на каждый GET-запрос
        /// </summary>
        static void Camera(HttpListener listener, Pole pole)
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] picture = pole.Picture();
                context.Response.ContentType = "image/jpeg";
                context.Response.ContentLength64 = picture.Length;
                context.Response.OutputStream.Write(picture, 0, picture.Length);
                context.Response.Close();
            }
        }
    }
}
