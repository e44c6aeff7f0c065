/*
 * A payment contract on a BankLotData lot: start a payment and get its price, its currency and a
 * currency string.
 */
using NewAssets.Scripts.DataClasses;

namespace NewAssets.Scripts.Payments
{
    public interface IPaymentHandler
    {
        bool InitPayment(BankLotData lot);

        string GetCurrencyString( BankLotData lot, bool prev );

        string GetCurrency( BankLotData lot );
        
        float GetPrice( BankLotData lot );
    }
}
