/*
 * Thrown by ArgusPole's serial exchanges when every retry gets a reply with a bad CRC. Its
 * constructors pass the message, inner exception or serialization data to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace ArgusDevice {
    /// <summary>
    /// Класс, описывающий исключения, возникающие внутри устройства.
    /// </summary>
    [Serializable()]
    public class DeviceException : Exception {
        public DeviceException() { }
        public DeviceException(string message) : base(message) { }
        public DeviceException(string message, Exception inner) : base(message, inner) { }
        protected DeviceException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
