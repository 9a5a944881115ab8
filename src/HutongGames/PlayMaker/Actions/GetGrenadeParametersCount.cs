/*
 * PlayMaker action that reads how many rows the GrenadeParameters component on the given game
 * object holds and stores that number in an integer variable.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("GoogleFu")]
	[Tooltip("Gets the specified entry in the GrenadeParameters Database By Index.")]
	public class GetGrenadeParametersCount : FsmStateAction
	{
        [RequiredField]
		[UIHint(UIHint.Variable)]
        [Tooltip("The object that contains the GrenadeParameters database.")]
        public FsmGameObject databaseObj;

		[UIHint(UIHint.Variable)]
		[Tooltip("Row Count of the database.")]
		public FsmInt rowCount;

		public override void Reset()
		{
            databaseObj = null;
			rowCount = null;
		}

		public override void OnEnter()
		{
            if(databaseObj != null && rowCount != null)
			{
				GoogleFu.GrenadeParameters dataLoader = databaseObj.Value.GetComponent<GoogleFu.GrenadeParameters>();
				rowCount.Value = dataLoader.Rows.Count;
			}

			// Finish runs whether or not a count was written, so the state does not wait on this
			// action.
			Finish();
		}
	}
}
