/*
 * On entering its state, requests an optimized collection of generations 0 and 1, then finishes
 * immediately.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Optimization)]

	public class GcAlloc : FsmStateAction
	{

        public GcAlloc()
        {
        }

        public override void OnEnter()
        {
            System.GC.Collect(1, System.GCCollectionMode.Optimized);
            Finish();
        }

    }
}
