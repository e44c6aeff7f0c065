/*
 * A contract for applying to a skeleton from lastTime to time, with an event list and an alpha.
 */
namespace Spine 
{
	public interface Timeline {
		void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}
