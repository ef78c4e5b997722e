using System;
using System.Runtime.Serialization;

namespace ArgusDevice {
    /// <summary>
    /// Исключение, возникающее при указании или получении недопустимой камеры.
    /// </summary>
    [Serializable()]
    public class InvalidCameraException : DeviceException {
        /// <summary>
        /// Создать исключение с сообщением о недопустимой камере
        /// </summary>
        public InvalidCameraException() : base("Недопустимая камера") { }
        public InvalidCameraException(string message) : base(message) { }
        public InvalidCameraException(string message, Exception inner) : base(message, inner) { }
        protected InvalidCameraException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
