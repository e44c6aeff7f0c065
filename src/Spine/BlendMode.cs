/*
 * Four blend modes in lowercase, with normal at 0 as the default.
 */
namespace Spine {
	public enum BlendMode {
		normal, additive, multiply, screen
	}
}
