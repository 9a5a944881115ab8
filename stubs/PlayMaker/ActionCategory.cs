// Stand-in for PlayMaker's ActionCategory: the built-in action categories.
namespace HutongGames.PlayMaker
{
	public enum ActionCategory
	{
		StateMachine
	}
}
