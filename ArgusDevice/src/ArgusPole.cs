/*
 * Controls a device with four cameras and a lamp over a serial link, and forwards its video to a
 * WebCam object. Device-backed properties and methods turn each request into a prebuilt or freshly
 * built 4-byte frame and pass it to SetRegister, ReadByte or ReadWord. Each of those opens
 * comPort, retries until a reply with a matching CRC8 arrives or retrains attempts are used up,
 * then closes the port again. Raw register values are converted to physical units: exposure
 * through a fixed scale, gain by interpolating between the gains and factors tables, and battery
 * charge by interpolating the discharge curves by current and then by voltage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

namespace ArgusDevice {
    /// <summary>
    /// Derives from Component so a form designer can host it. The Browsable(false) and
    /// hidden-serialization attributes on device-backed properties keep them out of the property
    /// grid and out of designer-generated code.
    /// </summary>
    public class ArgusPole : Component {

        /// <summary>
        /// Created in InitializeComponent and owned by components. It stays closed between
        /// exchanges and is opened only inside SetRegister, ReadByte and ReadWord.
        /// </summary>
        private SerialPort comPort;

        /// <summary>
        /// Disposing components also disposes comPort, because the port was constructed with that
        /// container. The webcam is not in the container, so it is released separately. Both happen
        /// only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) webCam.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Port settings are 115200 baud, DTR and RTS raised, and 1000 ms read and write timeouts.
        /// Each byte of a reply is therefore waited for up to a second, and a silent device makes
        /// SerialPort.ReadByte throw TimeoutException.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.comPort = new System.IO.Ports.SerialPort(this.components);
            //
            // comPort
            //
            this.comPort.BaudRate = 115200;
            this.comPort.DtrEnable = true;
            this.comPort.ReadTimeout = 1000;
            this.comPort.RtsEnable = true;
            this.comPort.WriteTimeout = 1000;
        }

        private IContainer components = null;

        // Количество повторных попыток
        protected int retrains = 5;

        // Сопротивление шунта, Ом
        protected double shuntR = 0.010;

        // Объект, выполняющий трансляцию потока с камеры
        protected WebCam webCam = new WebCam();

        #region Объявление масштабирования для алгоритма усиления

        // Соответствие значений коэффициента усиления у АЦП и обычными
        private int[] gains = new int[] { 3, 16, 32, 48, 64, 79 };
        /// <summary>
        /// Parallel to gains: factors[i] is the multiplier for raw register value gains[i]. Both
        /// arrays must stay the same length and strictly ascending, because Gain and GetGain take
        /// the last index below the input and then read index + 1. MinGain and MaxGain come from
        /// the first and last entries.
        /// </summary>
        private double[] factors = new double[] { 1, 2, 4, 8, 16, 32 };

        #endregion

        #region Кривые разряда

        /// <summary>
        /// Discharge curves keyed by load current in amperes, since Charge passes ShuntV / ShuntR.
        /// Each inner dictionary maps battery voltage to a charge value between 0 and 1. Neither
        /// level needs sorted keys, because lookups use Min, Max and filtered searches.
        /// </summary>
        private Dictionary<double, Dictionary<double, double>> discharge =
            new Dictionary<double, Dictionary<double, double>>();

        /// <summary>
        /// Fills discharge with eight curves, from 0.165 A to 9.9 A; the higher-current curves
        /// start at lower voltages. It uses Dictionary.Add, so a second call on the same instance
        /// throws ArgumentException for the duplicate current key. Each constructor calls it once.
        /// </summary>
        protected void InitDischarge() {
            var current = new Dictionary<double, double>();
            current.Add(6.5, 1);
            current.Add(6.44, 0.956);
            current.Add(6.4, 0.902);
            current.Add(6.34, 0.851);
            current.Add(6.25, 0.751);
            current.Add(6.18, 0.635);
            current.Add(6.12, 0.565);
            current.Add(6.04, 0.5);
            current.Add(5.94, 0.384);
            current.Add(5.75, 0.238);
            current.Add(5.64, 0.165);
            current.Add(5.5, 0.092);
            current.Add(5.35, 0.037);
            current.Add(5.24, 0);
            discharge.Add(0.165, current);

            current = new Dictionary<double, double>();
            current.Add(6.4, 1);
            current.Add(6.39, 0.95);
            current.Add(6.37, 0.909);
            current.Add(6.33, 0.835);
            current.Add(6.28, 0.780);
            current.Add(6.2, 0.688);
            current.Add(6.18, 0.651);
            current.Add(6.13, 0.602);
            current.Add(6.09, 0.561);
            current.Add(6.02, 0.509);
            current.Add(5.97, 0.460);
            current.Add(5.86, 0.360);
            current.Add(5.74, 0.259);
            current.Add(5.58, 0.158);
            current.Add(5.41, 0.076);
            current.Add(5.24, 0);
            discharge.Add(0.330, current);

            current = new Dictionary<double, double>();
            current.Add(6.38, 1);
            current.Add(6.34, 0.953);
            current.Add(6.32, 0.895);
            current.Add(6.27, 0.811);
            current.Add(6.24, 0.742);
            current.Add(6.18, 0.658);
            current.Add(6.09, 0.567);
            current.Add(6.01, 0.465);
            current.Add(5.93, 0.389);
            current.Add(5.80, 0.269);
            current.Add(5.67, 0.167);
            current.Add(5.54, 0.095);
            current.Add(5.41, 0.036);
            current.Add(5.33, 0.022);
            current.Add(5.24, 0);
            discharge.Add(0.561, current);

            current = new Dictionary<double, double>();
            current.Add(6.29, 1);
            current.Add(6.27, 0.969);
            current.Add(6.25, 0.913);
            current.Add(6.23, 0.856);
            current.Add(6.21, 0.819);
            current.Add(6.17, 0.738);
            current.Add(6.15, 0.688);
            current.Add(6.09, 0.594);
            current.Add(6.02, 0.488);
            current.Add(5.99, 0.431);
            current.Add(5.93, 0.363);
            current.Add(5.86, 0.313);
            current.Add(5.78, 0.250);
            current.Add(5.64, 0.144);
            current.Add(5.52, 0.088);
            current.Add(5.35, 0.031);
            current.Add(5.09, 0);
            discharge.Add(0.792, current);

            current = new Dictionary<double, double>();
            current.Add(6.18, 1);
            current.Add(6.17, 0.961);
            current.Add(6.13, 0.882);
            current.Add(6.10, 0.804);
            current.Add(6.04, 0.706);
            current.Add(6.00, 0.627);
            current.Add(5.94, 0.569);
            current.Add(5.88, 0.510);
            current.Add(5.77, 0.451);
            current.Add(5.70, 0.373);
            current.Add(5.56, 0.294);
            current.Add(5.44, 0.216);
            current.Add(5.24, 0.118);
            current.Add(5.03, 0.059);
            current.Add(4.79, 0);
            discharge.Add(2.079, current);

            current = new Dictionary<double, double>();
            current.Add(6.1, 1);
            current.Add(6.05, 0.885);
            // This is the same charge as at 6.05 V, so on this curve every voltage between 6.03
            // and 6.05 interpolates to a flat 0.885.
            current.Add(6.03, 0.885);
            current.Add(5.99, 0.846);
            current.Add(5.90, 0.731);
            current.Add(5.85, 0.654);
            current.Add(5.77, 0.500);
            current.Add(5.69, 0.423);
            current.Add(5.64, 0.385);
            current.Add(5.57, 0.308);
            current.Add(5.51, 0.269);
            current.Add(5.42, 0.192);
            current.Add(5.32, 0.154);
            current.Add(5.22, 0.077);
            current.Add(5.09, 0.038);
            current.Add(5.00, 0);
            discharge.Add(3.300, current);

            current = new Dictionary<double, double>();
            current.Add(5.96, 1);
            current.Add(5.88, 0.818);
            current.Add(5.83, 0.727);
            current.Add(5.77, 0.727);
            current.Add(5.70, 0.636);
            current.Add(5.62, 0.545);
            current.Add(5.56, 0.455);
            current.Add(5.49, 0.364);
            current.Add(5.42, 0.273);
            current.Add(5.32, 0.273);
            current.Add(5.13, 0.182);
            current.Add(5.00, 0.099);
            current.Add(4.84, 0);
            discharge.Add(6.600, current);

            current = new Dictionary<double, double>();
            current.Add(5.86, 1);
            current.Add(5.73, 0.667);
            current.Add(5.65, 0.500);
            current.Add(5.60, 0.500);
            current.Add(5.56, 0.333);
            current.Add(5.38, 0.333);
            current.Add(5.28, 0.167);
            current.Add(5.14, 0.000);
            discharge.Add(9.900, current);
        }

        #endregion

        /// <summary>
        /// Создать столб управления
        /// </summary>
        public ArgusPole() : base() {
            // discharge must be filled before Charge is read. The port is only configured here,
            // not opened.
            InitDischarge();
            InitializeComponent();
        }

        /// <summary>
        /// Создать столб управления для контейнера
        /// </summary>
        /// <param name="container">Контейнер, в котором находится столб</param>
        public ArgusPole(IContainer container) {
            // Registering with the container means that disposing the container disposes this
            // pole, and with it the port and the webcam.
            container.Add(this);
            InitDischarge();
            InitializeComponent();
        }

        /// <summary>
        /// Освобождает все занятые ресурсы
        /// </summary>
        public new void Dispose() {
            // The webcam is released in Dispose(bool), which Component.Dispose calls through any
            // reference.
            base.Dispose();
        }

        /// <summary>
        /// Количество повторных попыток отправки команды, пока не будет получен корректный ответ
        /// </summary>
        public int Retrains {
            get { return retrains; }
            // Only positive counts are accepted, so every exchange makes at least one attempt.
            // Zero or a negative value throws ArgumentOutOfRangeException and keeps the previous
            // count.
            set {
                if (value > 0) retrains = value;
                else throw new System.ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Контейнер для видеопотока
        /// </summary>
        public PictureBox VideoContainer {
            // Both video properties are forwarded to webCam without any checks.
            get { return webCam.Container; }
            set { webCam.Container = value; }
        }

        /// <summary>
        /// Адрес камеры, с которой получается видеосигнал
        /// </summary>
        public string VideoSource {
            get { return webCam.Source; }
            set { webCam.Source = value; }
        }

        /// <summary>
        /// Имя используемого COM-порта
        /// </summary>
        public string PortName {
            // Passed straight to the SerialPort. Because the port is closed outside individual
            // exchanges, the name can be changed between device calls. An invalid name only shows
            // up when the next exchange opens the port.
            get { return comPort.PortName; }
            set { comPort.PortName = value; }
        }

        #region Свойства питания

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        /// <summary>
        /// Текущее состояние питания камер
        /// </summary>
        public bool On {
            // Bit 0 of the camera power byte gives the state. The setter sends one of two fixed
            // frames and checks only the reply's CRC.
            get { return (ReadByte(Read_Camera_Power) & 1) != 0; }
            set { SetRegister(value ? Camera_On : Camera_Off); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        /// <summary>
        /// Текущее состояние освещения
        /// </summary>
        public bool Lamp {
            // Here bit 7 (mask 128) of the lamp state byte is tested, not bit 0.
            get { return (ReadByte(Read_Lamp_State) & 128) != 0; }
            set { SetRegister(value ? Lamp_On : Lamp_Off); }
        }

        /// <summary>
        /// Активная камера
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Camera Camera {
            get {
                // The device reports the active camera as 1 to 4. Any other byte, 0 included,
                // throws InvalidCameraException.
                switch (ReadByte(Read_Camera_Num)) {
                    case 1: return ArgusDevice.Camera.Cam1;
                    case 2: return ArgusDevice.Camera.Cam2;
                    case 3: return ArgusDevice.Camera.Cam3;
                    case 4: return ArgusDevice.Camera.Cam4;
                    default: throw new InvalidCameraException();
                }
            }
            set {
                // Each camera has its own prebuilt frame. An enum value outside Cam1 to Cam4
                // throws InvalidCameraException before the port is touched.
                switch (value) {
                    case ArgusDevice.Camera.Cam1:
                        SetRegister(Show_Camera1);
                        break;
                    case ArgusDevice.Camera.Cam2:
                        SetRegister(Show_Camera2);
                        break;
                    case ArgusDevice.Camera.Cam3:
                        SetRegister(Show_Camera3);
                        break;
                    case ArgusDevice.Camera.Cam4:
                        SetRegister(Show_Camera4);
                        break;
                    default: throw new InvalidCameraException();
                }
            }
        }

        /// <summary>
        /// Автоматическое управление параметрами камеры
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoControl {
            // Tests bit 1 (mask 2) of the register read from all cameras. The setter writes the on
            // or off frame to all cameras at once.
            get { return (ReadByte(Read_AGC_All) & 2) != 0; }
            set { SetRegister(value ? AGC_On_All : AGC_Off_All); }
        }

        /// <summary>
        /// Установленная экспозиция, с
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Exposure {
            get {
                // Builds a 24-bit value from three single-byte reads (high, middle, low), each a
                // separate port exchange. Example: bytes 0, 132 and 0 give 33792, and 33792 *
                // 0.752 / 256 / 10000 = 0.0099264 s.
                int exposure = (ReadByte(Read_ExpH_All) << 8 | ReadByte(Read_ExpM_All)) << 8 | ReadByte(Read_ExpL_All);
                return exposure * 0.752 / 256 / 10000;
            }
            set {
                if (value > MaxExposure || value < MinExposure) throw new System.ArgumentOutOfRangeException();
                // Inverse of the getter's scaling, rounded to the nearest integer. Example: 0.01 s
                // gives 100 / 0.752 * 256 ≈ 34042.55, rounded to 34043, so the high byte is 0 and
                // the middle byte 132. MaxExposure 0.04512 gives 153600, which is high byte 2 and
                // middle byte 88.
                int exp = Convert.ToInt32(value * 10000 / 0.752 * 256);
                SetRegister(GetBytes(WriteAllCams, IntLinesH, Convert.ToByte((exp & 16711680) >> 16)));
                SetRegister(GetBytes(WriteAllCams, IntLinesM, Convert.ToByte((exp & 65280) >> 8)));
                // The low byte is always written as 0 and the low 8 bits of exp are dropped.
                // Reading back therefore gives the value truncated to a multiple of 256 units;
                // 0.01 s reads back as 0.0099264 s.
                SetRegister(GetBytes(WriteAllCams, IntLinesL, 0));
            }
        }

        /// <summary>
        /// Установленный коэффициент усиления
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Gain {
            get {
                // Reads the raw gain register from all cameras, then maps it back through the
                // gains and factors tables.
                int gain = ReadByte(GetBytes(ReadAllCams, GainRegister, 0x55));
                // Exact table values map directly. Raw values at or above 79 clamp to factor 32,
                // and values at or below 3 clamp to factor 1.
                if (gains.Contains(gain)) return factors[Enumerable.Range(0, gains.Length).First(i => gains[i] == gain)];
                else if (gain >= gains[gains.Length - 1]) return factors[factors.Length - 1];
                else if (gain <= gains[0]) return factors[0];
                else {
                    // Otherwise interpolates linearly between the neighbouring table entries.
                    // Example: raw 40 lies between 32 (index 2, factor 4) and 48 (index 3, factor
                    // 8), giving 4 + 4 * 8 / 16 = 6.
                    var lindex = Enumerable.Range(0, gains.Length).Where(i => gains[i] < gain).Max();
                    return factors[lindex] + (factors[lindex + 1] - factors[lindex]) * (gain - gains[lindex]) / (gains[lindex + 1] - gains[lindex]);
                }
            }
            set {
                // Values outside MinGain to MaxGain (1 to 32) throw ArgumentOutOfRangeException
                // before any exchange takes place.
                if (value > MaxGain || value < MinGain) throw new System.ArgumentOutOfRangeException();
                int gain = gains[0]; // Если указанное значение меньше минимума, то устанавливается минимум
                if (factors.Contains(value)) gain = gains[Enumerable.Range(0, factors.Length).First(i => factors[i] == value)];
                else if (value >= factors[factors.Length - 1]) gain = gains[factors.Length - 1]; // Если указанное значение больше максимума, то устанавливается максимум
                else if (value > factors[0]) {
                    var lindex = Enumerable.Range(0, factors.Length).Where(i => factors[i] < value).Max();
                    // Interpolates in the other direction and rounds to the nearest integer.
                    // Example: 6 lies between factors 4 and 8 (indices 2 and 3), so gain = 32 + 16
                    // * 2 / 4 = 40, which the getter maps back to 6.
                    gain = Convert.ToInt32(gains[lindex] + (gains[lindex + 1] - gains[lindex]) * (value - factors[lindex]) / (factors[lindex + 1] - factors[lindex]));
                }
                SetRegister(GetBytes(WriteAllCams, GainRegister, Convert.ToByte(gain))); 
            }
        }

        /// <summary>
        /// Максимально возможная экспозиция, с
        /// </summary>
        public double MaxExposure { get { return 0.04512; } }

        /// <summary>
        /// Минимально возможная экспозиция, с
        /// </summary>
        public double MinExposure { get { return 0.00000029375; } }

        /// <summary>
        /// Максимально возможное значение коэффициента усиления
        /// </summary>
        public double MaxGain { get { return factors[factors.Length - 1]; } }

        /// <summary>
        /// Минимально возможное значение коэффициента усиления
        /// </summary>
        public double MinGain { get { return factors[0]; } }

        #endregion

        #region Свойства измерений

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        /// <summary>
        /// Напряжение на шунте, В
        /// </summary>
        public double ShuntV {
            get {
                // ReadWord returns 0 to 65535, so ShuntV spans 0 to 0.65535 V in 10 µV steps. For
                // example, 500 reads as 0.005 V.
                double voltage = ReadWord(Read_ShuntV);
                return voltage / 100000;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        /// <summary>
        /// Напряжение на АКБ, В
        /// </summary>
        public double BusV {
            get {
                // One unit is 0.5 mV, so a word of 12000 reads as 6.0 V, inside the voltage range
                // of the discharge curves.
                double voltage = ReadWord(Read_BusV);
                return voltage / 2000;
            }
        }

        /// <summary>
        /// Сопротивление шунта, Ом
        /// </summary>
        public double ShuntR { get { return shuntR; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        /// <summary>
        /// Ток разряда АКБ, А
        /// </summary>
        public double ShuntI {
            // Ohm's law with the fixed 0.010 Ω shunt: 0.005 V gives 0.5 A. Every read makes a new
            // port exchange.
            get { return ShuntV / shuntR; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Charge {
            get {
                // Makes two device reads, shunt voltage and then bus voltage, and interpolates the
                // discharge curves for that current and voltage. The result stays between 0 and 1,
                // because every curve value does and interpolation never leaves that range.
                return GetCharge(ShuntV / ShuntR, BusV);
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Текущее состояние автоматического контроля параметров указанной камеры
        /// </summary>
        /// <param name="camera">Камера, параметры которой проверяется</param>
        public bool GetAutoExposure(Camera camera) {
            // Takes the register and data bytes of the prebuilt Read_AGC_All frame, ORs the camera
            // bits into its command byte, and rebuilds the frame so the CRC matches the new
            // command.
            return (ReadByte(GetBytes(AddCameraNum(Read_AGC_All[0], camera), Read_AGC_All[1], Read_AGC_All[2])) & 2) != 0;
        }

        /// <summary>
        /// Установленная экспозиция указанной камеры, с
        /// </summary>
        public double GetExposure(Camera camera) {
            // Same three-byte composition and scaling as the Exposure getter, but each read is
            // addressed to one camera through AddCameraNum.
            int exposure = ReadByte(GetBytes(AddCameraNum(Read_ExpH_All[0], camera), Read_ExpH_All[1], Read_ExpH_All[2])) << 8;
            exposure |= (ReadByte(GetBytes(AddCameraNum(Read_ExpM_All[0], camera), Read_ExpM_All[1], Read_ExpM_All[2])));
            exposure <<= 8;
            exposure |= (ReadByte(GetBytes(AddCameraNum(Read_ExpL_All[0], camera), Read_ExpL_All[1], Read_ExpL_All[2])));
            return exposure * 0.752 / 256 / 10000;
        }

        /// <summary>
        /// Установленный коэффициент усиления указанной камеры
        /// </summary>
        public double GetGain(Camera camera) {
            // Per-camera version of the Gain getter, with the same table mapping and clamping.
            int gain = ReadByte(GetBytes(AddCameraNum(ReadAllCams, camera), GainRegister, 0x55));
            if (gains.Contains(gain)) return factors[Enumerable.Range(0, gains.Length).First(i => gains[i] == gain)];
            else if (gain >= gains[gains.Length - 1]) return factors[factors.Length - 1];
            else if (gain <= gains[0]) return factors[0];
            else {
                var lindex = Enumerable.Range(0, gains.Length).Where(i => gains[i] < gain).Max();
                return factors[lindex] + (factors[lindex + 1] - factors[lindex]) * (gain - gains[lindex]) / (gains[lindex + 1] - gains[lindex]);
            }
        }

        /// <summary>
        /// Автоматически устанавливает первое доступное последовательное соединение
        /// </summary>
        public void SetFirstPort() {
            var names = SerialPort.GetPortNames();
            // Takes the first name SerialPort.GetPortNames returns. If no ports exist, PortName is
            // left unchanged.
            if (names.Length > 0) PortName = names[0];
        }

        /// <summary>
        /// Переключить камеры
        /// </summary>
        /// <param name="increase">В прямом порядке (1 2 3 4 1 2 ...)?</param>
        public void RotateCameras(bool increase) {
            // The device performs the rotation, and the direction is set by which frame is sent.
            // The current camera is not read first.
            SetRegister(increase ? RotateCams_Fwd : RotateCams_Rwd);
        }
        
        /// <summary>
        /// Переключить камеры
        /// </summary>
        public void RotateCameras() {
            // Defaults to forward order.
            RotateCameras(true);
        }

        /// <summary>
        /// Начать получение видеосигнала
        /// </summary>
        public void StartCamera() {
            webCam.OpenConnection();
        }

        /// <summary>
        /// Закончить получение видеосигнала
        /// </summary>
        public void StopCamera() {
            webCam.CloseConnection();
        }

        /// <summary>
        /// Сохранить кадр, полученный с камеры
        /// </summary>
        /// <param name="path">Путь к файлу на диске (рекомендуется указывать .jpg)</param>
        public void SaveImage(string path) {
            webCam.SaveImage(path);
        }

        #region Внутренние функции

        // Схема данных:
        // 1 байт - код команды
        // 2 байт - адрес регистра, в который записываются данные устройством
        // 3 байт - записываемые данные
        // 4 байт - CRC8

        /// <summary>
        /// Добавляет к указанному коду команды бит, обозначающий управляемую камеру
        /// </summary>
        /// <param name="cmd">Код команды</param>
        /// <param name="camera">Камера</param>
        /// <returns>Новый код команды</returns>
        protected byte AddCameraNum(byte cmd, Camera camera) {
            // The camera selection is ORed into bits 3 to 5 of the command byte. Example:
            // ReadAllCams 0x04 for Cam3 becomes 0x04 | 24 = 0x1C. Any other enum value returns the
            // command unchanged.
            switch (camera) {
                case Camera.Cam1: return (byte)(cmd | 8);
                case Camera.Cam2: return (byte)(cmd | 16);
                case Camera.Cam3: return (byte)(cmd | 24);
                case Camera.Cam4: return (byte)(cmd | 32);
                default: return cmd;
            }
        }

        /// <summary>
        /// Static field initializers run in textual order. This field must stay above the prebuilt
        /// frames below, which call GetBytes, and therefore crc, during type initialization.
        /// </summary>
        protected static CRC8Calc crc = new CRC8Calc(CRC8_POLY.CRC8_DALLAS_MAXIM);

        /// <summary>
        /// Формирует массив байт из записанных (считает CRC8)
        /// </summary>
        /// <param name="cmd">Код команды</param>
        /// <param name="datah">Старший байт данных</param>
        /// <param name="datal">Младший байт данных</param>
        /// <returns>Массив байт, содержащий запрос</returns>
        protected static byte[] GetBytes(byte cmd, byte datah, byte datal) {
            // The checksum covers only the first three bytes. SetRegister, ReadByte and ReadWord
            // check replies by the same rule.
            return new byte[] { cmd, datah, datal, crc.Checksum(new byte[] { cmd, datah, datal }) };
        }

        /// <summary>
        /// Управляет регистрами устройства (записывает данные)
        /// </summary>
        /// <param name="cmd">Код команды</param>
        protected void SetRegister(byte[] cmd) {
            // Opens the port for this exchange only. If Open throws (invalid name, port in use),
            // nothing is sent and the finally block is not reached.
            comPort.Open();
            try {
                byte[] response = new byte[4];
                // Each attempt resends the full 4-byte frame and reads exactly four reply bytes. A
                // reply with a bad CRC triggers the next attempt, but a TimeoutException from
                // ReadByte leaves the loop at once and is not retried.
                for (int i = 0; i < retrains; i++) {
                    comPort.Write(cmd, 0, 4);
                    for (int j = 0; j < 4; j++) {
                        response[j] = (byte)comPort.ReadByte();
                    }
                    // Only the reply's CRC is checked; its content is not compared with the
                    // request.
                    if (response[3] == crc.Checksum(new byte[] { response[0], response[1], response[2] })) return;
                }
                // After retrains failed attempts, the message shows the last reply's four bytes in
                // hex, then the CRC computed for them.
                throw new DeviceException(string.Format("{0:X2} {1:X2} {2:X2} {3:X2} / {4:X2}", response[0], response[1], response[2], response[3], crc.Checksum(new byte[] { response[0], response[1], response[2] })));

            } finally {
                // Runs on success, on DeviceException and on timeouts alike, so an exchange that
                // opened the port always closes it.
                comPort.Close();
            }
        }

        /// <summary>
        /// Prebuilt frames whose CRC is computed once, at type initialization, and shared by all
        /// instances.
        /// </summary>
        protected static readonly byte[] Show_Camera1 = GetBytes(0x28, 0xAA, 0x01);
        protected static readonly byte[] Show_Camera2 = GetBytes(0x28, 0xAA, 0x02);
        protected static readonly byte[] Show_Camera3 = GetBytes(0x28, 0xAA, 0x03);
        protected static readonly byte[] Show_Camera4 = GetBytes(0x28, 0xAA, 0x04);

        protected static readonly byte[] RotateCams_Fwd = GetBytes(0x28, 0xA1, 0x55);
        protected static readonly byte[] RotateCams_Rwd = GetBytes(0x28, 0xA2, 0x55);

        protected static readonly byte[] Read_Camera_Num = GetBytes(0x2C, 0xAA, 0x55);

        protected static readonly byte[] Lamp_On = GetBytes(0x30, 0xAA, 0x81);
        protected static readonly byte[] Lamp_Off = GetBytes(0x30, 0xAA, 0x3C);

        protected static readonly byte[] Read_Lamp_State = GetBytes(0x34, 0xAA, 0x55);

        protected static readonly byte[] Camera_On = GetBytes(0x38, 0xAA, 0x05);
        protected static readonly byte[] Camera_Off = GetBytes(0x38, 0xAA, 0x02);

        protected static readonly byte[] Read_Camera_Power = GetBytes(0x3C, 0xAA, 0x55);

        protected static readonly byte[] AGC_On_All = GetBytes(0x01, 0x3E, 0x02);
        protected static readonly byte[] AGC_Off_All = GetBytes(0x02, 0x3E, 0xFD);

        protected static readonly byte[] Read_AGC_All = GetBytes(0x04, 0x3E, 0x55);

        // Работа с регистрами
        protected static readonly byte WriteAllCams = 0x00;
        /// <summary>
        /// Command bytes and register addresses for the camera registers. They must stay above
        /// Read_ExpH_All and the frames after it, which read them during static initialization; a
        /// field declared later would still be 0 at that point.
        /// </summary>
        protected static readonly byte ReadAllCams = 0x04;
        protected static readonly byte IntLinesH = 0x1A;
        protected static readonly byte IntLinesM = 0x1B;
        protected static readonly byte IntLinesL = 0x1C;
        protected static readonly byte GainRegister = 0x15;

        protected static readonly byte[] Read_ExpH_All = GetBytes(ReadAllCams, IntLinesH, 0x55);
        protected static readonly byte[] Read_ExpM_All = GetBytes(ReadAllCams, IntLinesM, 0x55);
        protected static readonly byte[] Read_ExpL_All = GetBytes(ReadAllCams, IntLinesL, 0x55);

        protected static readonly byte[] Read_ShuntV = GetBytes(0x4C, 0xAA, 0x55);
        protected static readonly byte[] Read_BusV = GetBytes(0x54, 0xAA, 0x55);

        /// <summary>
        /// Читает данные из указанного регистра
        /// </summary>
        /// <param name="cmd">Код команды</param>
        /// <returns>Значение регистра</returns>
        protected int ReadByte(byte[] cmd) {
            comPort.Open();
            try {
                byte[] response = new byte[4];
                for (int i = 0; i < retrains; i++) {
                    comPort.Write(cmd, 0, 4);
                    for (int j = 0; j < 4; j++) {
                        response[j] = (byte)comPort.ReadByte();
                    }
                    // Returns the third reply byte as the register value, in the range 0 to 255.
                    if (response[3] == crc.Checksum(new byte[] { response[0], response[1], response[2] })) return response[2];
                }
                throw new DeviceException(string.Format("{0:X2} {1:X2} {2:X2} {3:X2} / {4:X2}", response[0], response[1], response[2], response[3], crc.Checksum(new byte[] { response[0], response[1], response[2] })));

            } finally {
                comPort.Close();
            }
        }

        /// <summary>
        /// Читает данные из указанного регистра как 16-битное целое
        /// </summary>
        /// <param name="cmd">Код команды</param>
        /// <returns>Значение регистра</returns>
        protected int ReadWord(byte[] cmd) {
            comPort.Open();
            try {
                byte[] response = new byte[4];
                for (int i = 0; i < retrains; i++) {
                    comPort.Write(cmd, 0, 4);
                    for (int j = 0; j < 4; j++) {
                        response[j] = (byte)comPort.ReadByte();
                    }
                    // Combines reply bytes as a 16-bit value, with the third byte high and the
                    // second byte low. Example: 0xE0 then 0x2E give 0x2EE0 = 12000, which BusV
                    // reads as 6.0 V.
                    if (response[3] == crc.Checksum(new byte[] { response[0], response[1], response[2] })) return response[2] << 8 | response[1];
                }
                throw new DeviceException(string.Format("{0:X2} {1:X2} {2:X2} {3:X2} / {4:X2}", response[0], response[1], response[2], response[3], crc.Checksum(new byte[] { response[0], response[1], response[2] })));

            } finally {
                comPort.Close();
            }
        }

        /// <summary>
        /// Возвращает оцененную нагрузку АКБ по кривой разрядки
        /// </summary>
        /// <param name="curve">Кривая</param>
        /// <param name="voltage">Напряжение на АКБ</param>
        /// <returns>Оцененная нагрузка</returns>
        protected double GetCharge(Dictionary<double, double> curve, double voltage) {
            // Voltages outside the curve clamp to its end values. Above the top voltage every
            // curve gives 1, and below its lowest voltage every curve gives 0.
            var minv = curve.Keys.Min();
            var maxv = curve.Keys.Max();
            if (curve.Keys.Contains(voltage)) return curve[voltage];
            else if (voltage < minv) return curve[minv];
            else if (voltage > maxv) return curve[maxv];
            else {
                // The bracketing keys are found by filtering, not by position. Example on the
                // 0.165 A curve: 6.0 V lies between 5.94 (0.384) and 6.04 (0.5), giving 0.384 +
                // 0.116 * 0.06 / 0.1 = 0.4536.
                minv = curve.Keys.Where(v => v < voltage).Max();
                maxv = curve.Keys.Where(v => v > voltage).Min();
                var voltsCharge = curve[minv];
                return voltsCharge + (curve[maxv] - voltsCharge) * (voltage - minv) / (maxv - minv);
            }
        }

        /// <summary>
        /// Возвращает оцененную нагрузку АКБ по графику разрядки с учётом тока потребления
        /// </summary>
        /// <param name="current">Ток потребления</param>
        /// <param name="voltage">Напряжение на АКБ</param>
        /// <returns>Оцененная нагрузка</returns>
        protected double GetCharge(double current, double voltage) {
            // Applies the same clamping and interpolation across currents. Both bracketing curves
            // are evaluated at the same voltage and then blended by current. Currents below 0.165
            // A or above 9.9 A use the nearest end curve.
            var minv = discharge.Keys.Min();
            var maxv = discharge.Keys.Max();
            if (discharge.Keys.Contains(current)) return GetCharge(discharge[current], voltage);
            else if (current < minv) return GetCharge(discharge[minv], voltage);
            else if (current > maxv) return GetCharge(discharge[maxv], voltage);
            else {
                // Example: 0.2475 A lies midway between 0.165 and 0.330 A. At 6.0 V those curves
                // give 0.4536 and 0.4894, so the result is 0.4715.
                minv = discharge.Keys.Where(i => i < current).Max();
                maxv = discharge.Keys.Where(i => i > current).Min();
                var voltsCharge = GetCharge(discharge[minv], voltage);
                return voltsCharge + (GetCharge(discharge[maxv], voltage) - voltsCharge) * (current - minv) / (maxv - minv);
            }
        }

        #endregion

        #endregion
    }
}
