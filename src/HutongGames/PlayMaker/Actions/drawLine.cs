/*
 * Spawns a pooled "bullet" object at the owner's position when the state is entered, passes the
 * material and target to that object's own FSM, and finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Script)]
	public class drawLine : FsmStateAction
	{
		public FsmGameObject owner;
		public FsmGameObject target;
		public FsmFloat timer;
		public FsmGameObject goLineRenderer;
		public FsmTemplate destroyTemp;
		public FsmFloat wid1;
		public FsmFloat wid2;
		public Material mat = null;


		public override void Reset()
		{
			wid1.Value = 0.5f;
			wid2.Value = 0.5f;
		}

		public override void OnEnter()
		{
			goLineRenderer.Value = SmartPool.Spawn ("bullet");
			goLineRenderer.Value.transform.position = owner.Value.transform.position;
			// The pooled prefab needs a PlayMakerFSM with variables named "mat" and "pos2".
			PlayMakerFSM fsm = goLineRenderer.Value.GetComponent<PlayMakerFSM> ();
			fsm.FsmVariables.GetFsmMaterial ("mat").Value = mat;
			fsm.FsmVariables.GetFsmGameObject ("pos2").Value = target.Value;
			Finish ();
		}

		private void movenow(){
			// Moves the owner to where the target is at the time of this call, over 0.1 seconds.
			iTween.MoveTo (owner.Value, target.Value.transform.position, 0.1f);
		}
	}
}
