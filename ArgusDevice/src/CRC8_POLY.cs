namespace ArgusDevice {
    /// <summary>
    /// Порождающие полиномы CRC8
    /// </summary>
    public enum CRC8_POLY : byte {
        /// <summary>
        /// Dallas/Maxim: x^8 + x^5 + x^4 + 1
        /// </summary>
        CRC8_DALLAS_MAXIM = 0x31
    }
}
