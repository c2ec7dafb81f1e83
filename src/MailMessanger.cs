/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using System.Windows.Forms;



namespace Bot
{
    /// <summary>
    /// Класс для отправки почты
    /// </summary>
    public class MailMessanger
    {

        
        public MailMessanger()
        {
        }
    }
}
