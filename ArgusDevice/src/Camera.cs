namespace ArgusDevice {
    /// <summary>
    /// Камера столба
    /// </summary>
    public enum Camera {
        /// <summary>
        /// Камера 1
        /// </summary>
        Cam1 = 1,
        /// <summary>
        /// Камера 2
        /// </summary>
        Cam2 = 2,
        /// <summary>
        /// Камера 3
        /// </summary>
        Cam3 = 3,
        /// <summary>
        /// Камера 4
        /// </summary>
        Cam4 = 4,
        /// <summary>
        /// Левая камера (камера 1)
        /// </summary>
        camLeft = Cam1,
        /// <summary>
        /// Правая камера (камера 2)
        /// </summary>
        camRight = Cam2,
        /// <summary>
        /// Задняя камера (камера 3)
        /// </summary>
        camBack = Cam3,
        /// <summary>
        /// Нижняя камера (камера 4)
        /// </summary>
        camBottom = Cam4
    }
}
