using UnityEngine.Purchasing;

namespace NewAssets.Scripts.DataClasses
{
    /// <summary>
    /// A lot of the bank: the store product (SKU) it is sold as, and that product's type.
    /// </summary>
    public class BankLotData
    {
        public string SKU { get; set; }

        public ProductType ProductType { get; set; }
    }
}
