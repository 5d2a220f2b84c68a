/*
 * Declares the static fixPrice method, which takes nine decimals and whose empty body does
 * nothing.
 */
namespace GeneralLibrary
{
    public class calcFixPrice
    {
        public static void fixPrice(decimal rateTax1, decimal rateTax2, decimal kolf, decimal ceno, decimal cenpriobr, decimal skidpost, decimal nds, decimal naltr, decimal nacopt)
        {
        }
    }
}
