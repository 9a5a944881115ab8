/*
 * Writes the row count of the WeaponsParameters table held on a game object into an FSM int and
 * finishes in the same frame.
 */
using HutongGames.PlayMaker;
using GoogleFu;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the WeaponsParameters Database By Index.")]
	[ActionCategory("GoogleFu")]
	public class GetWeaponsParametersCount : FsmStateAction
	{
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the WeaponsParameters database.")]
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
			// Get _weaponsParameters database

			if (databaseObj != null && rowCount != null)
			{
				// Skipped, leaving rowCount unchanged, if databaseObj or rowCount is null;
				// otherwise the count is read straight from the component's Rows list.
				WeaponsParameters _weaponsParameters = databaseObj.Value.GetComponent<WeaponsParameters>();
				rowCount.Value = _weaponsParameters.Rows.Count;
			}
			Finish();
		}
	}
}
