using System;
using System.Windows.Forms;

namespace Argus2
{
    /// <summary>
    /// Показ ошибок пользователю
    /// </summary>
    static class ShowError
    {
        /// <summary>
        /// Показать сообщение исключения
        /// </summary>
        /// <param name="ex">Исключение</param>
        public static void Show(Exception ex)
        {
            MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
