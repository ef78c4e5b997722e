// Stand-in for the Argus pole's controller: the registers of its four cameras, the camera
// switcher, the lamp, the camera power and the battery meter, answering 4-byte frames as the
// real pole does, and the picture its camera would show. Not the device's firmware.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PoleStub
{
    /// <summary>
    /// Регистры столба и ответы на команды
    /// </summary>
    class Pole
    {
        // Регистры камер 1-4 (индекс 0 не используется)
        private Dictionary<byte, byte>[] cameras = new Dictionary<byte, byte>[5];
        private byte shown = 1;
        private byte lamp = 0x3C;
        private byte power = 0x02;
        private int shuntCounts;
        private int busCounts;
        private int noise;

        /// <summary>
        /// Создать столб с указанным состоянием АКБ
        /// </summary>
        /// <param name="volts">Напряжение АКБ, В</param>
        /// <param name="amperes">Ток разряда через шунт 0,010 Ом, А</param>
        /// <param name="noise">Сколько первых ответов отправить с неверной CRC</param>
        public Pole(double volts, double amperes, int noise)
        {
            for (int i = 1; i <= 4; i++)
            {
                cameras[i] = new Dictionary<byte, byte> { { 0x3E, 0x02 }, { 0x1A, 0x00 }, { 0x1B, 0x85 }, { 0x1C, 0x00 }, { 0x15, 3 } };
            }
            // Шунт считается в единицах 10 мкВ, АКБ - в единицах 0,5 мВ.
            shuntCounts = (int)System.Math.Round(amperes * 0.010 / 0.00001);
            busCounts = (int)System.Math.Round(volts * 2000);
            this.noise = noise;
        }

        /// <summary>
        /// Выполнить команду и сформировать ответ
        /// </summary>
        /// <param name="frame">Команда, регистр, данные, CRC</param>
        public byte[] Answer(byte[] frame)
        {
            int address = frame[0] >> 3;
            int operation = frame[0] & 7;
            byte register = frame[1];
            byte data = frame[2];
            byte[] reply = new byte[] { frame[0], register, data, 0 };
            lock (this)
            {
                switch (address)
                {
                    case 0:
                        if (operation == 4) reply[2] = Get(cameras[shown], register);
                        else for (int i = 1; i <= 4; i++) cameras[i][register] = Apply(operation, Get(cameras[i], register), data);
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        if (operation == 4) reply[2] = Get(cameras[address], register);
                        else cameras[address][register] = Apply(operation, Get(cameras[address], register), data);
                        break;
                    case 5:
                        if (operation == 4) reply[2] = shown;
                        else if (register == 0xA1) shown = (byte)(shown % 4 + 1);
                        else if (register == 0xA2) shown = (byte)((shown + 2) % 4 + 1);
                        else shown = Apply(operation, shown, data);
                        break;
                    case 6:
                        if (operation == 4) reply[2] = lamp;
                        else lamp = Apply(operation, lamp, data);
                        break;
                    case 7:
                        if (operation == 4) reply[2] = power;
                        else power = Apply(operation, power, data);
                        break;
                    case 9:
                        reply = new byte[] { frame[0], (byte)shuntCounts, (byte)(shuntCounts >> 8), 0 };
                        break;
                    case 10:
                        reply = new byte[] { frame[0], (byte)busCounts, (byte)(busCounts >> 8), 0 };
                        break;
                }
                reply[3] = Crc(reply);
                if (noise > 0)
                {
                    noise--;
                    reply[3] ^= 0xFF;
                }
            }
            return reply;
        }

        /// <summary>
        /// Кадр 640x480 в JPEG по текущим регистрам
        /// </summary>
        public byte[] Picture()
        {
            using (Bitmap bitmap = new Bitmap(640, 480))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 24))
            using (MemoryStream stream = new MemoryStream())
            {
                lock (this)
                {
                    bool lampOn = (lamp & 128) != 0;
                    if ((power & 1) == 0) g.Clear(Color.Black);
                    else
                    {
                        g.Clear(lampOn ? Color.FromArgb(200, 200, 190) : Color.FromArgb(60, 60, 60));
                        Dictionary<byte, byte> camera = cameras[shown];
                        string text = string.Format("Камера {0}\nСвет: {1}\nЭкспозиция: {2:X2} {3:X2} {4:X2}\nУсиление: {5}",
                            shown, lampOn ? "вкл" : "выкл", Get(camera, 0x1A), Get(camera, 0x1B), Get(camera, 0x1C), Get(camera, 0x15));
                        g.DrawString(text, font, lampOn ? Brushes.Black : Brushes.White, 40, 40);
                    }
                }
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        private static byte Get(Dictionary<byte, byte> registers, byte register)
        {
            byte value;
            return registers.TryGetValue(register, out value) ? value : (byte)0;
        }

        /// <summary>
        /// Запись (0), ИЛИ (1) или И (2) данных с регистром
        /// </summary>
        private static byte Apply(int operation, byte value, byte data)
        {
            switch (operation)
            {
                case 1: return (byte)(value | data);
                case 2: return (byte)(value & data);
                default: return data;
            }
        }

        /// <summary>
        /// CRC-8/MAXIM первых трёх байт, по битам
        /// </summary>
        private static byte Crc(byte[] frame)
        {
            int crc = 0;
            for (int i = 0; i < 3; i++)
            {
                crc ^= frame[i];
                for (int bit = 0; bit < 8; bit++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0x8C : crc >> 1;
            }
            return (byte)crc;
        }
    }
}
