/*
 * Puts the number of rows in the bound object's PropsParameters component into an int variable,
 * then finishes straight away. When the database slot or the output slot is unassigned the count
 * is not written, and a table with no rows reports 0.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("GoogleFu")]
	[Tooltip("Gets the specified entry in the PropsParameters Database By Index.")]
	public class GetPropsParametersCount : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the PropsParameters database.")]
		[RequiredField]
		public FsmGameObject databaseObj;
		[Tooltip("Row Count of the database.")]
		[UIHint(UIHint.Variable)]
		public FsmInt rowCount;
		
		public override void Reset()
		{
			this.databaseObj = null;
			this.rowCount = null;
		}
		
		public override void OnEnter()
		{
			if (this.databaseObj != null && this.rowCount != null)
			{
				PropsParameters propsParameters = this.databaseObj.Value.GetComponent<PropsParameters>();
				this.rowCount.Value = propsParameters.Rows.Count;
			}
			base.Finish();
		}
	}
}
