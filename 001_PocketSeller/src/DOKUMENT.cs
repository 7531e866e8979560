/*
 * Type of a sales document; the value is dok_Typ and the index in the type combo: order,
 * VAT invoice, receipt, delivery note.
 */
namespace Pocket_Seller
{
    public enum DOKUMENT
    {
        ZK = 0,
        FV = 1,
        SP = 2,
        WZ = 3
    }
}
