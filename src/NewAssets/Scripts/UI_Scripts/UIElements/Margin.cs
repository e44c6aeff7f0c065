/*
 * A serializable four-sided float margin; a default instance has every side at zero.
 */
using UnityEngine;

namespace NewAssets.Scripts.UI_Scripts.UIElements
{
    [System.Serializable]
	public struct Margin
	{
		public float Left;
		
		public float Right;
		
		public float Top;
		
		public float Bottom;
	}
}
