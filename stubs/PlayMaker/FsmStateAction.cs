// Stand-in for PlayMaker's FsmStateAction: one action of a state, run by its Fsm.
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction
	{
		public Fsm Fsm { get; internal set; }

		// True once the action called Finish; the Fsm then stops updating it until the state is entered again.
		public bool Finished { get; internal set; }

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public void Finish()
		{
			Finished = true;
		}

		public void Log(string text)
		{
			Debug.Log(text);
		}
	}
}
