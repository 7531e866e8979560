/*
 * Modal message boxes of the whole program: free texts with OK or Yes/No, and the fixed messages
 * several forms share. Questions return the button pressed; callers act only on Yes.
 */
using System.Windows.Forms;

namespace Pocket_Seller
{
    public static class CMessages
    {
        public static void MessageOk(string text)
        {
            MessageBox.Show(text, CAssembly.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public static void MessageError(string text)
        {
            MessageBox.Show(text, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult MessageYesNo(string question)
        {
            return MessageBox.Show(question, CAssembly.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult MessageDel()
        {
            return MessageYesNo("Usunąć zaznaczoną pozycję?");
        }

        public static DialogResult MessageSave()
        {
            return MessageYesNo("Zapisać ustawienia?");
        }

        public static void MessageSaved()
        {
            MessageOk("Ustawienia zostały zapisane.");
        }

        /// <summary>
        /// The device's date lies before the first date the lists accept.
        /// </summary>
        public static void MessageDataError()
        {
            MessageError("Niepoprawna data urządzenia!\nUstaw bieżącą datę i godzinę.");
        }

        public static void MessageDBError()
        {
            MessageError("Błąd odczytu bazy danych!");
        }

        /// <summary>
        /// The unregistered program holds documents of more than 60 days.
        /// </summary>
        public static void MessageExpired()
        {
            MessageBox.Show("Okres próbny (60 dni) minął!\nZarejestruj program w ustawieniach.", CAssembly.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
    }
}
