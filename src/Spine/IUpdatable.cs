/*
 * A minimal contract for any object with a parameterless Update step.
 */
namespace Spine {
	public interface IUpdatable {
		void Update ();
	}
}
