/*
 * Writes the number of rows in the PropsAttributes component on the bound GameObject into an int
 * variable, then finishes at once. If either slot is unassigned, nothing is written, and an empty
 * table gives 0.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the PropsAttributes Database By Index.")]
	[ActionCategory("GoogleFu")]
	public class GetPropsAttributesCount : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the PropsAttributes database.")]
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
				PropsAttributes propsAttributes = this.databaseObj.Value.GetComponent<PropsAttributes>();
				this.rowCount.Value = propsAttributes.Rows.Count;
			}
			base.Finish();
		}
	}
}
