/*
 * Looks up one PropsAttributes row by its name and copies its eight fields into FSM string
 * variables. The lookup runs only when a database slot and a non-empty row name are given;
 * otherwise nothing is written. Each output slot is optional and is skipped when unassigned.
 * Finish is called on every path, so the action completes in the frame it starts.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the PropsAttributes Database.")]
	[ActionCategory("GoogleFu")]
	public class GetPropsAttributesDataByID : FsmStateAction
	{
		[Tooltip("The object that contains the PropsAttributes database.")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmGameObject databaseObj;		
		[Tooltip("Row name of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		[RequiredField]
		public FsmString rowName;
		[Tooltip("Store the _NAME in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _NAME;
		[Tooltip("Store the _HEALTHVALUE in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _HEALTHVALUE;
		[Tooltip("Store the _BULLETVALUE in a string variable.")]
		[UIHint(UIHint.Variable)]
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
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _ACBOMB in a string variable.")]
		public FsmString _ACBOMB;
		
		/// <summary>
		/// Clears every slot so a newly added action starts with no database, row name or outputs
		/// bound.
		/// </summary>
		public override void Reset()
		{
			this.databaseObj = null;
			this.rowName = null;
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
			// An empty row name counts as no request: the lookup is skipped and the outputs keep
			// their earlier values.
			if (this.databaseObj != null && this.rowName != null && this.rowName.Value != string.Empty)
			{
				PropsAttributes propsAttributes = this.databaseObj.Value.GetComponent<PropsAttributes>();
				// The row is resolved once here, and each requested field below is copied from
				// this same row.
				PropsAttributesRow row = propsAttributes.GetRow(this.rowName.Value);
				if (this._NAME != null)
				{
					this._NAME.Value = row._NAME;
				}
				if (this._HEALTHVALUE != null)
				{
					this._HEALTHVALUE.Value = row._HEALTHVALUE;
				}
				if (this._BULLETVALUE != null)
				{
					this._BULLETVALUE.Value = row._BULLETVALUE;
				}
				if (this._EXPERIENCEVALUE != null)
				{
					this._EXPERIENCEVALUE.Value = row._EXPERIENCEVALUE;
				}
				if (this._FREEZETIME != null)
				{
					this._FREEZETIME.Value = row._FREEZETIME;
				}
				if (this._SLOWDONWRATE != null)
				{
					this._SLOWDONWRATE.Value = row._SLOWDONWRATE;
				}
				if (this._SELFEXP != null)
				{
					this._SELFEXP.Value = row._SELFEXP;
				}
				if (this._ACBOMB != null)
				{
					this._ACBOMB.Value = row._ACBOMB;
				}
			}
			// This is reached on every path, including when nothing was looked up, so the state
			// never waits on this action.
			base.Finish();
		}
	}
}
