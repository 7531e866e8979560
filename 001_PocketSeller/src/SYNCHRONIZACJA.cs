/*
 * Enumerates three synchronization choices with explicit values 0, 1 and 2.
 */
namespace Pocket_Seller
{
    public enum SYNCHRONIZACJA
    {
        BRAK = 0,
        WYSLIJ = 1,
        POBIERZ = 2
    }
}
