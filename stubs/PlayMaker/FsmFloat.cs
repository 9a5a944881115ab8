// Stand-in for PlayMaker's FsmFloat: a variable holding a float.
namespace HutongGames.PlayMaker
{
	public class FsmFloat
	{
		public float Value;
	}
}
