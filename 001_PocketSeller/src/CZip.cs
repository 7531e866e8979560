using Renvaren.IO.Zip;
using System.IO;

namespace Pocket_Seller
{
    /// <summary>
    /// Obsługa API biblioteki Renvaren.Zip.
    /// </summary>
    public class CZip
    {
        /// <summary>
        /// Metoda kompresuje plik i wsadza do archiwum.
        /// </summary>
        /// <param name="archiveName">Nazwa archiwum</param>
        /// <param name="fileName">Nazwa pliku zasobowego do zapakowania</param>
        public static void QuickZip(string archiveName, string fileName, ProgressDelegate progressDelegate)
        {
            // Założenie archiwum dostępnego w zapisie na obiekcie ZipArchive
            ZipArchive zipArchive = new ZipArchive(archiveName, ZipArchiveMode.Create, FileShare.None);
            try
            {
                // Wsadzenie pliku do zip'owania
                zipArchive.Add(fileName, @"\", true, progressDelegate);
                // Aktualizacja archiwum
                zipArchive.Update();
                // Czyszczenie tymczasu
                zipArchive.CleanTemp();
            }
            finally
            {
                // Zamknięcie archiwum
                zipArchive.Close();
            }
        }

        /// <summary>
        /// Metoda wypakowuje pliki z archiwum.
        /// </summary>
        /// <param name="archiveName">Nazwa archiwum</param>
        public static void QuickUnZip(string archiveName, string fileWhere, ProgressDelegate progressDelegate)
        {
            // Założenie archiwum dostępnego w trybie do odczytu na obiekcie 
            ZipArchive zipArchive = new ZipArchive(archiveName, ZipArchiveMode.Open, FileShare.None);
            try
            {
                // Tutaj rozpakowujemy plik
                zipArchive.Extract(@"\", fileWhere, progressDelegate);
                // Czyszczenie tymczasu
                zipArchive.CleanTemp();
            }
            finally
            {
                // Zamknięcie archiwum
                zipArchive.Close();
            }
        }
    }
}
