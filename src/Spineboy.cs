/*
 * Drives a Spine character's animation track 0 and logs its events. At start it queues jump and
 * then a looping run. Each mouse click restarts jump and then queues run again.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using LogUtility;

public class Spineboy : MonoBehaviour {
	SkeletonAnimation skeletonAnimation;
	static Spine.AnimationState.StartEndDelegate logEnd;

	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
			
		skeletonAnimation.state.Event += Event;

		logEnd = (state, trackIndex) => {
			CustomLogger.Log("start: " + state.GetCurrent(trackIndex));
		};

		skeletonAnimation.state.End += logEnd;

		// Jump is queued with a 2-second delay, and run is queued to follow it right away.
		skeletonAnimation.state.AddAnimation(0, "jump", false, 2); 
		skeletonAnimation.state.AddAnimation(0, "run", true, 0f); 
	}

	public void Event (Spine.AnimationState state, int trackIndex, Spine.Event e) {
		CustomLogger.Log(trackIndex + " " + state.GetCurrent(trackIndex) + ": event " + e + ", " + e.Int);
	}

	void OnMouseDown () {
		// SetAnimation replaces the current track 0 entry at once, unlike the queued AddAnimation.
		skeletonAnimation.state.SetAnimation(0, "jump", false); 
		skeletonAnimation.state.AddAnimation(0, "run", true, 0f); 
	}
}
