/*
 * On entry, if the state machine has a previously active state, logs its name and switches back to
 * it; otherwise it only finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.StateMachine)]
	[Tooltip("Immediately return to the previously active state.")]
	public class GotoPreviousState : FsmStateAction
	{
		public override void Reset()
		{
		}

		public override void OnEnter()
		{
			if (Fsm.PreviousActiveState != null)
			{
				Log("Goto Previous State: " + Fsm.PreviousActiveState.Name);
				Fsm.GotoPreviousState();
			}
			Finish();
		}
	}
}
