/*
 * Stores the row count of the PropsLevelSetting component found on the bound GameObject into an
 * int variable and finishes immediately. Nothing is written when either the database slot or the
 * output slot is unassigned, and an empty table reports 0.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the PropsLevelSetting Database By Index.")]
	[ActionCategory("GoogleFu")]
	public class GetPropsLevelSettingCount : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the PropsLevelSetting database.")]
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
				PropsLevelSetting propsLevelSetting = this.databaseObj.Value.GetComponent<PropsLevelSetting>();
				this.rowCount.Value = propsLevelSetting.Rows.Count;
			}
			base.Finish();
		}
	}
}
