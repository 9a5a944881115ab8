// Stand-in for PlayMaker's FsmString: a variable holding a string, empty at first.
namespace HutongGames.PlayMaker
{
	public class FsmString
	{
		public string Value = "";
	}
}
