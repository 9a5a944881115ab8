// Stand-in for PlayMaker's FsmGameObject: a variable holding a GameObject.
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class FsmGameObject
	{
		public GameObject Value;
	}
}
