// Stand-in for PlayMaker's FsmInt: a variable holding an int.
namespace HutongGames.PlayMaker
{
	public class FsmInt
	{
		public int Value;
	}
}
