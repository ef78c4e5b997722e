using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace ArgusDevice {
    /// <summary>
    /// Получает кадры с камеры столба: каждый GET-запрос по адресу Source возвращает один кадр JPEG
    /// </summary>
    public class WebCam : IDisposable {

        // Последний полученный кадр
        private Image frame;

        // Поток, получающий кадры в фоне
        private Thread worker;

        // Признак остановки фонового потока
        private volatile bool stopping;

        private readonly object sync = new object();

        /// <summary>
        /// Контейнер, в котором показываются кадры
        /// </summary>
        public PictureBox Container { get; set; }

        /// <summary>
        /// Адрес камеры
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Начать получение видеосигнала
        /// </summary>
        public void OpenConnection() {
            CloseConnection();
            // Первый кадр берётся сразу, чтобы недоступная камера дала исключение вызывающему.
            ShowFrame(GetFrame());
            stopping = false;
            worker = new Thread(Receive) { IsBackground = true };
            worker.Start();
        }

        /// <summary>
        /// Закончить получение видеосигнала
        /// </summary>
        public void CloseConnection() {
            if (worker == null) return;
            stopping = true;
            worker.Join();
            worker = null;
        }

        /// <summary>
        /// Сохранить показанный кадр
        /// </summary>
        /// <param name="path">Путь к файлу на диске (рекомендуется указывать .jpg)</param>
        public void SaveImage(string path) {
            lock (sync) {
                if (frame == null) throw new InvalidOperationException("Нет кадра с камеры");
                frame.Save(path, ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Освобождает все занятые ресурсы
        /// </summary>
        public void Dispose() {
            CloseConnection();
        }

        /// <summary>
        /// Получает кадры, пока соединение не будет закрыто
        /// </summary>
        private void Receive() {
            while (!stopping) {
                try {
                    Image image = GetFrame();
                    PictureBox container = Container;
                    if (container != null) container.BeginInvoke((Action)(() => ShowFrame(image)));
                    else ShowFrame(image);
                } catch (WebException) {
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Запрашивает у камеры один кадр
        /// </summary>
        private Image GetFrame() {
            using (WebClient client = new WebClient())
            using (MemoryStream stream = new MemoryStream(client.DownloadData(Source)))
            using (Image image = Image.FromStream(stream)) {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// Показывает кадр в контейнере и запоминает его вместо предыдущего
        /// </summary>
        private void ShowFrame(Image image) {
            lock (sync) {
                if (Container != null) Container.Image = image;
                if (frame != null) frame.Dispose();
                frame = image;
            }
        }
    }
}
