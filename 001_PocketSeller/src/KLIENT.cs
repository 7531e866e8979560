/*
 * Mode of the customer list (FKlienci): what picking a customer does. Brak (0, the default) only
 * browses, Wizyta hands the customer to the open document, Plan to the open plan entry, Kasa lists
 * debtors and opens their settlements.
 */
namespace Pocket_Seller
{
    public enum KLIENT
    {
        Brak = 0,
        Wizyta,
        Plan,
        Kasa
    }
}
