/*
 * Reads the current gun's maximum blood splatter count from the GunManager singleton into an FSM
 * int when the state is entered, then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("SelnetixGames")]
	[Tooltip("Get max blood splatter count for current gun")]
	public class GunManagerGetMaxBloodSplatterCount : FsmStateAction
	{
		public FsmInt maxBloodSplatterCount;
		
		public override void Reset ()
		{
			this.maxBloodSplatterCount = null;
		}
		
		public override void OnEnter ()
		{
			this.maxBloodSplatterCount.Value = GunManager.Instance.GetMaxBloodSplatterCount ();
			base.Finish ();
		}
	}
}
