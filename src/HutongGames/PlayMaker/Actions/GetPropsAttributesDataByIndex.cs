/*
 * Reads one PropsAttributes row by position and copies its eight fields into FSM string variables.
 * The position wraps around the row count in both directions, so any int picks a row, and an empty
 * table ends the action without writing anything. If the rowName variable is bound and empty, it
 * receives that row's name. Unassigned outputs are skipped, and Finish runs on every path.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the PropsAttributes Database By Index.")]
	[ActionCategory("GoogleFu")]
	public class GetPropsAttributesDataByIndex : FsmStateAction
	{
		[Tooltip("The object that contains the PropsAttributes database.")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmGameObject databaseObj;		
		[UIHint(UIHint.Variable)]
		[RequiredField]
		[Tooltip("Row index of the entry you wish to retrieve.")]
		public FsmInt rowIndex;		
		[UIHint(UIHint.Variable)]
		[Tooltip("Row ID of the entry.")]
		public FsmString rowName;
		[Tooltip("Store the _NAME in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _NAME;
		[Tooltip("Store the _HEALTHVALUE in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _HEALTHVALUE;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _BULLETVALUE in a string variable.")]
		public FsmString _BULLETVALUE;
		[Tooltip("Store the _EXPERIENCEVALUE in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _EXPERIENCEVALUE;
		[Tooltip("Store the _FREEZETIME in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _FREEZETIME;
		[Tooltip("Store the _SLOWDONWRATE in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _SLOWDONWRATE;
		[Tooltip("Store the _SELFEXP in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _SELFEXP;
		[Tooltip("Store the _ACBOMB in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _ACBOMB;
		
		/// <summary>
		/// Clears the database, index and output slots so the action starts unbound.
		/// </summary>
		public override void Reset()
		{
			this.databaseObj = null;
			this.rowIndex = null;
			this._NAME = null;
			this._HEALTHVALUE = null;
			this._BULLETVALUE = null;
			this._EXPERIENCEVALUE = null;
			this._FREEZETIME = null;
			this._SLOWDONWRATE = null;
			this._SELFEXP = null;
			this._ACBOMB = null;
		}
		
		public override void OnEnter()
		{
			// Without a database slot or an index slot, the action skips straight to Finish.
			if (this.databaseObj != null && this.rowIndex != null)
			{
				PropsAttributes propsAttributes = this.databaseObj.Value.GetComponent<PropsAttributes>();
				int rowIndexValue = this.rowIndex.Value;
				int rowCount = propsAttributes.Rows.Count;
				// An empty table has no valid index, and the modulo below would divide by zero, so
				// the action finishes early.
				if (rowCount == 0)
				{
					base.Finish();
					return;
				}
				// Adding the count until the value is non-negative maps negatives onto the end of
				// the table: with 4 rows, -1 becomes 3, and -9 becomes -5, then -1, then 3.
				while (rowIndexValue < 0)
				{
					rowIndexValue += rowCount;
				}
				// The index is now 0 or more, so the modulo brings it below the count: with 4
				// rows, 10 becomes 2.
				rowIndexValue %= rowCount;
				PropsAttributesRow propsAttributesRow = propsAttributes.Rows[rowIndexValue];
				// The name is written only into an empty variable, so a name set earlier is left
				// alone even if it belongs to a different row.
				if (this.rowName != null && this.rowName.Value == string.Empty)
				{
					this.rowName.Value = propsAttributes.rowNames[rowIndexValue];
				}
				if (this._NAME != null)
				{
					this._NAME.Value = propsAttributesRow._NAME;
				}
				if (this._HEALTHVALUE != null)
				{
					this._HEALTHVALUE.Value = propsAttributesRow._HEALTHVALUE;
				}
				if (this._BULLETVALUE != null)
				{
					this._BULLETVALUE.Value = propsAttributesRow._BULLETVALUE;
				}
				if (this._EXPERIENCEVALUE != null)
				{
					this._EXPERIENCEVALUE.Value = propsAttributesRow._EXPERIENCEVALUE;
				}
				if (this._FREEZETIME != null)
				{
					this._FREEZETIME.Value = propsAttributesRow._FREEZETIME;
				}
				if (this._SLOWDONWRATE != null)
				{
					this._SLOWDONWRATE.Value = propsAttributesRow._SLOWDONWRATE;
				}
				if (this._SELFEXP != null)
				{
					this._SELFEXP.Value = propsAttributesRow._SELFEXP;
				}
				if (this._ACBOMB != null)
				{
					this._ACBOMB.Value = propsAttributesRow._ACBOMB;
				}
			}
			base.Finish();
		}
	}
}
