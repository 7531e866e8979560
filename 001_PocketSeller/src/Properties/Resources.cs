/*
 * Pictures of the main window (FMain), made in code as blank placeholders: the status strip drawn
 * at the bottom (white, with a dark band under the white texts and a full battery bar that FMain
 * covers in part) and one transparent 32×32 picture per button.
 */
using System.Drawing;

namespace Pocket_Seller.Properties
{
    internal static class Resources
    {
        internal static Bitmap Main_PPC { get; } = Strip();

        internal static Bitmap BMAnkiety { get; } = new Bitmap(32, 32);
        internal static Bitmap BMDostawcy { get; } = new Bitmap(32, 32);
        internal static Bitmap BMKalkulator { get; } = new Bitmap(32, 32);
        internal static Bitmap BMKasa { get; } = new Bitmap(32, 32);
        internal static Bitmap BMKlienci { get; } = new Bitmap(32, 32);
        internal static Bitmap BMKoniec { get; } = new Bitmap(32, 32);
        internal static Bitmap BMMinimalizuj { get; } = new Bitmap(32, 32);
        internal static Bitmap BMPomoc { get; } = new Bitmap(32, 32);
        internal static Bitmap BMPracaStart { get; } = new Bitmap(32, 32);
        internal static Bitmap BMPracaStop { get; } = new Bitmap(32, 32);
        internal static Bitmap BMPromocje { get; } = new Bitmap(32, 32);
        internal static Bitmap BMSynchronizacja { get; } = new Bitmap(32, 32);
        internal static Bitmap BMTowary { get; } = new Bitmap(32, 32);
        internal static Bitmap BMUstawienia { get; } = new Bitmap(32, 32);
        internal static Bitmap BMWiadomosci { get; } = new Bitmap(32, 32);
        internal static Bitmap BMWizyta { get; } = new Bitmap(32, 32);
        internal static Bitmap BMWizyty { get; } = new Bitmap(32, 32);
        internal static Bitmap BMZestawienia { get; } = new Bitmap(32, 32);

        /// <summary>
        /// 240×86: FMain writes the rep in black at y 4 and 18, the program name and the battery
        /// percentage in white from y 56, and whitens the empty part of the bar at x 186..232, y 77..85.
        /// </summary>
        static Bitmap Strip()
        {
            Bitmap b = new Bitmap(240, 86);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.DarkSlateGray, 0, 56, 240, 30);
                g.FillRectangle(Brushes.LimeGreen, 186, 77, 46, 8);
            }
            return b;
        }
    }
}
