// Stand-in for PlayMaker's Fsm: a state machine owned by a GameObject; the host adds states, enters one and updates it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		public GameObject Owner { get; }
		public List<FsmState> States { get; } = new List<FsmState>();
		public FsmState ActiveState { get; private set; }
		public FsmState PreviousActiveState { get; private set; }

		public Fsm(GameObject owner)
		{
			Owner = owner;
		}

		public FsmState AddState(string name, params FsmStateAction[] actions)
		{
			FsmState state = new FsmState(name);
			foreach (FsmStateAction action in actions)
			{
				action.Fsm = this;
				state.Actions.Add(action);
			}
			States.Add(state);
			return state;
		}

		// Enters the named state: runs each action's OnEnter (without Reset), stopping if an action changes state.
		public void SetState(string name)
		{
			FsmState found = States.Find(state => state.Name == name);
			if (found == null) throw new ArgumentException("No state named " + name);
			Enter(found);
		}

		public void GotoPreviousState()
		{
			if (PreviousActiveState != null) Enter(PreviousActiveState);
		}

		// Runs OnUpdate of the active state's actions that have not finished.
		public void Update()
		{
			FsmState state = ActiveState;
			if (state == null) return;
			foreach (FsmStateAction action in state.Actions)
			{
				if (action.Finished) continue;
				action.OnUpdate();
				if (ActiveState != state) return;
			}
		}

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			if (ownerDefault == null) return null;
			return ownerDefault.GameObject is null ? Owner : ownerDefault.GameObject;
		}

		void Enter(FsmState state)
		{
			PreviousActiveState = ActiveState;
			ActiveState = state;
			foreach (FsmStateAction action in state.Actions)
			{
				action.Finished = false;
			}
			foreach (FsmStateAction action in state.Actions)
			{
				action.OnEnter();
				if (ActiveState != state) return;
			}
		}
	}
}
