/*
 * Scrolls a material's main texture while its state is active: each update adds one to both FSM
 * floats and writes them as the offset.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Minigames)]

	public class OffSetMaterial : FsmStateAction
	{
        public FsmMaterial mat;
        public FsmFloat x;
        public FsmFloat y;

        public OffSetMaterial()
        {
        }

        public override void OnEnter()
        {
        }

        public override void OnUpdate()
        {
            x.Value++;
            y.Value++;
          
            // The FSM floats hold the running total, e.g. starting at (0, 0), three updates give
            // an offset of (3, 3).
            mat.Value.mainTextureOffset =new UnityEngine.Vector2(x.Value,y.Value) ;

        }


    }
}
