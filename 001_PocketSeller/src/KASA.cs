/*
 * Type of a cash document; the value is kas_Typ: KP cash in, KW cash out. Uiszczenie (settling a
 * receivable) and Wyplata (paying out a payable) are the same two values under the names the
 * settlements list uses.
 */
namespace Pocket_Seller
{
    public enum KASA
    {
        KP = 0,
        KW = 1,
        Uiszczenie = KP,
        Wyplata = KW
    }
}
