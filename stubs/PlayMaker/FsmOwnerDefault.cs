// Stand-in for PlayMaker's FsmOwnerDefault: names a target object, or the Fsm's owner when GameObject is left null.
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class FsmOwnerDefault
	{
		public GameObject GameObject;
	}
}
