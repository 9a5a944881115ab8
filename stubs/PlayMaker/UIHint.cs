// Stand-in for PlayMaker's UIHint: how the editor shows an action's field.
namespace HutongGames.PlayMaker
{
	public enum UIHint
	{
		Variable,
		NamedVariable
	}
}
