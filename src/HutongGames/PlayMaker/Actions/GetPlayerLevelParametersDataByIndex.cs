/*
 * Reads one PlayerLevelParameters row, chosen by a position that wraps around the row count, and
 * copies its _exp, _reward and _health values into FSM int variables. OnEnter does all the work
 * and calls Finish on every path, so the state moves on in the same frame. Output slots that are
 * unassigned are skipped. The rowName variable is filled only when it is bound and empty.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the PlayerLevelParameters Database By Index.")]
	[ActionCategory("GoogleFu")]
	public class GetPlayerLevelParametersDataByIndex : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
		[RequiredField]
		[Tooltip("The object that contains the PlayerLevelParameters database.")]
		public FsmGameObject databaseObj;		
		[Tooltip("Row index of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		[RequiredField]
		public FsmInt rowIndex;
		[Tooltip("Row ID of the entry.")]
		[UIHint(UIHint.Variable)]
		public FsmString rowName;
		[Tooltip("Store the _exp in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _exp;
		[Tooltip("Store the _reward in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _reward;
		[Tooltip("Store the _health in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _health;
		public override void Reset()
		{
			this.databaseObj = null;
			this.rowIndex = null;
			this._exp = null;
			this._reward = null;
			this._health = null;
		}
		public override void OnEnter()
		{
			// Both slots must be assigned; otherwise no output is touched and the action just
			// finishes.
			if (this.databaseObj != null && this.rowIndex != null)
			{
				PlayerLevelParameters playerLevelParameters = this.databaseObj.Value.GetComponent<PlayerLevelParameters>();
				int rowIndexValue = this.rowIndex.Value;
				int rowCount = playerLevelParameters.Rows.Count;
				// With no rows there is nothing to index, and the modulo below would divide by
				// zero, so the action ends without writing anything.
				if (rowCount == 0)
				{
					base.Finish();
					return;
				}
				// Negative positions count back from the end: with 5 rows, -7 becomes -2 and then
				// 3.
				while (rowIndexValue < 0)
				{
					rowIndexValue += rowCount;
				}
				// Once the index is non-negative, this brings it below the count: with 5 rows, 12
				// gives 2.
				rowIndexValue %= rowCount;
				PlayerLevelParametersRow playerLevelParametersRow = playerLevelParameters.Rows[rowIndexValue];
				if (this.rowName != null && this.rowName.Value == string.Empty)
				{
					this.rowName.Value = playerLevelParameters.rowNames[rowIndexValue];
				}
				if (this._exp != null)
				{
					this._exp.Value = playerLevelParametersRow._exp;
				}
				if (this._reward != null)
				{
					this._reward.Value = playerLevelParametersRow._reward;
				}
				if (this._health != null)
				{
					this._health.Value = playerLevelParametersRow._health;
				}
			}
			base.Finish();
		}
	}
}
