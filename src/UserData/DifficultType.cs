/*
 * Five difficulty levels, from VeryEasy to Extreme, after No at 0.
 */
namespace UserData
{
	public enum DifficultType
	{
		No,
		VeryEasy,
		Easy,
		Normal,
		Hard,
		Extreme
	}
}
