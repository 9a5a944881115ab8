/*
 * Stores the value of GunManager's GetZombitHitBloodShowChance in an FSM float when the state is
 * entered and finishes in the same frame; Reset clears the variable binding.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("SelnetixGames")]
	[Tooltip("Chance for blood splatter to appear when zombie gets hit")]
	public class GunManagerGetZombitHitBloodShowChance : FsmStateAction
	{
		public FsmFloat zombitHitBloodShowChance;
		
		public override void Reset ()
		{
			this.zombitHitBloodShowChance = null;
		}
		
		public override void OnEnter ()
		{
			this.zombitHitBloodShowChance.Value = GunManager.Instance.GetZombitHitBloodShowChance ();
			base.Finish ();
		}
	}
}
