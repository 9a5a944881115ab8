// Stand-in for PlayMaker's FsmState: a named state holding its actions.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
	public class FsmState
	{
		public string Name { get; }
		public List<FsmStateAction> Actions { get; } = new List<FsmStateAction>();

		public FsmState(string name)
		{
			Name = name;
		}
	}
}
