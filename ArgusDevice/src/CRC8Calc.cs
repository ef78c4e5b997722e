namespace ArgusDevice {
    /// <summary>
    /// Вычисляет CRC8 по таблице (биты обрабатываются начиная с младшего, начальное значение 0)
    /// </summary>
    public class CRC8Calc {

        // Таблица остатков для всех значений байта
        private byte[] table = new byte[256];

        /// <summary>
        /// Создать вычислитель для указанного полинома
        /// </summary>
        /// <param name="polynomial">Порождающий полином</param>
        public CRC8Calc(CRC8_POLY polynomial) {
            // Полином записан старшим битом вперёд, а биты данных идут младшим вперёд,
            // поэтому полином отражается: 0x31 даёт 0x8C.
            byte reflected = 0;
            for (int i = 0; i < 8; i++) {
                if (((byte)polynomial & (1 << i)) != 0) reflected |= (byte)(0x80 >> i);
            }
            for (int i = 0; i < 256; i++) {
                byte remainder = (byte)i;
                for (int bit = 0; bit < 8; bit++) {
                    remainder = (remainder & 1) != 0 ? (byte)((remainder >> 1) ^ reflected) : (byte)(remainder >> 1);
                }
                table[i] = remainder;
            }
        }

        /// <summary>
        /// Контрольная сумма указанных байт
        /// </summary>
        /// <param name="bytes">Данные</param>
        /// <returns>CRC8</returns>
        public byte Checksum(byte[] bytes) {
            byte crc = 0;
            foreach (byte b in bytes) {
                crc = table[crc ^ b];
            }
            return crc;
        }
    }
}
