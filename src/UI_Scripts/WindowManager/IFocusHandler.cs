/*
 * A contract with OnFocus and OnUnfocus callbacks for focus changes.
 */
namespace UI_Scripts.WindowManager
{
	public interface IFocusHandler
	{
		void OnUnfocus();
		void OnFocus();
	}
}
