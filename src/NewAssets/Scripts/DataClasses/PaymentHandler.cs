/*
 * Two payment handler kinds: External at 0, which is the default, and Internal at 1.
 */
namespace NewAssets.Scripts.DataClasses
{
    public enum PaymentHandler
    {
        External,
        Internal
    }
}
