/*
 * Stores the number of rows in the ShieldParameters table on a game object into an FSM int, then
 * finishes at once.
 */
using HutongGames.PlayMaker;
using GoogleFu;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the ShieldParameters Database By Index.")]
	[ActionCategory("GoogleFu")]
	public class GetShieldParametersCount : FsmStateAction
	{
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the ShieldParameters database.")]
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
			// Get _shieldParameters database

			if (databaseObj != null && rowCount != null)
			{
				// Nothing is read when databaseObj or rowCount is null, and rowCount then keeps
				// its earlier value.
				ShieldParameters _shieldParameters = databaseObj.Value.GetComponent<ShieldParameters>();
				rowCount.Value = _shieldParameters.Rows.Count;
			}
			Finish();
		}
	}
}
