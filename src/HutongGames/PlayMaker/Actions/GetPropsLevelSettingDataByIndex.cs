/*
 * Reads a PropsLevelSetting row by wrapped position and copies its three fields into FSM string
 * variables, also filling the rowName variable when it is bound and empty. Any int index selects a
 * row because it is wrapped around the row count, while an empty table ends the action with
 * nothing written. Finish runs on every path.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the PropsLevelSetting Database By Index.")]
	[ActionCategory("GoogleFu")]
	public class GetPropsLevelSettingDataByIndex : FsmStateAction
	{
		[Tooltip("The object that contains the PropsLevelSetting database.")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmGameObject databaseObj;
		[Tooltip("Row index of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		[RequiredField]
		public FsmInt rowIndex;
		[UIHint(UIHint.Variable)]
		[Tooltip("Row ID of the entry.")]
		public FsmString rowName;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _NUMOFRTPROPS in a string variable.")]
		public FsmString _NUMOFRTPROPS;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _TYPEOFRTPROPS in a string variable.")]
		public FsmString _TYPEOFRTPROPS;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _PROPSBAGCAPACITY in a string variable.")]
		public FsmString _PROPSBAGCAPACITY;
		
		public override void Reset()
		{
			this.databaseObj = null;
			this.rowIndex = null;
			this._NUMOFRTPROPS = null;
			this._TYPEOFRTPROPS = null;
			this._PROPSBAGCAPACITY = null;
		}
		
		public override void OnEnter()
		{
			if (this.databaseObj != null && this.rowIndex != null)
			{
				PropsLevelSetting propsLevelSetting = this.databaseObj.Value.GetComponent<PropsLevelSetting>();
				int rowIndexValue = this.rowIndex.Value;
				int rowCount = propsLevelSetting.Rows.Count;
				// Returning here avoids the modulo by zero below and any indexing into an empty
				// list.
				if (rowCount == 0)
				{
					base.Finish();
					return;
				}
				// Example with 3 rows: -4 becomes -1, then 2.
				while (rowIndexValue < 0)
				{
					rowIndexValue += rowCount;
				}
				// After the loop the index is non-negative, so this keeps it below the count: with
				// 3 rows, 7 becomes 1.
				rowIndexValue %= rowCount;
				PropsLevelSettingRow propsLevelSettingRow = propsLevelSetting.Rows[rowIndexValue];
				if (this.rowName != null && this.rowName.Value == string.Empty)
				{
					// rowNames is read with the same index as Rows, so this relies on the two
					// lists lining up entry for entry.
					this.rowName.Value = propsLevelSetting.rowNames[rowIndexValue];
				}
				if (this._NUMOFRTPROPS != null)
				{
					this._NUMOFRTPROPS.Value = propsLevelSettingRow._NUMOFRTPROPS;
				}
				if (this._TYPEOFRTPROPS != null)
				{
					this._TYPEOFRTPROPS.Value = propsLevelSettingRow._TYPEOFRTPROPS;
				}
				if (this._PROPSBAGCAPACITY != null)
				{
					this._PROPSBAGCAPACITY.Value = propsLevelSettingRow._PROPSBAGCAPACITY;
				}
			}
			base.Finish();
		}
	}
}
