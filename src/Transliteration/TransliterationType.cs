/*
 * Selects one of two transliteration schemes: Gost at 0, the default, or ISO.
 */
namespace Transliteration
{
	public enum TransliterationType
	{
		Gost,
		ISO
	}
}
