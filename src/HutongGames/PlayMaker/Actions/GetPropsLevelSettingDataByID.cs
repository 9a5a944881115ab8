/*
 * Fetches the PropsLevelSetting row with a given name and copies its three fields into FSM string
 * variables. A missing database slot, a missing row name or an empty name skips the lookup and
 * leaves the outputs untouched. Unassigned outputs are skipped one by one, and Finish always runs,
 * so the action ends in the frame it starts.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the PropsLevelSetting Database.")]
	[ActionCategory("GoogleFu")]
	public class GetPropsLevelSettingDataByID : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the PropsLevelSetting database.")]
		public FsmGameObject databaseObj;
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("Row name of the entry you wish to retrieve.")]
		public FsmString rowName;
		[Tooltip("Store the _NUMOFRTPROPS in a string variable.")]
		[UIHint(UIHint.Variable)]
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
			this.rowName = null;
			this._NUMOFRTPROPS = null;
			this._TYPEOFRTPROPS = null;
			this._PROPSBAGCAPACITY = null;
		}
		
		public override void OnEnter()
		{
			// An empty name is treated like no name at all, so no GetRow call is made for it.
			if (this.databaseObj != null && this.rowName != null && this.rowName.Value != string.Empty)
			{
				PropsLevelSetting propsLevelSetting = this.databaseObj.Value.GetComponent<PropsLevelSetting>();
				// The row is resolved once, and every requested field below is copied from it.
				PropsLevelSettingRow row = propsLevelSetting.GetRow(this.rowName.Value);
				if (this._NUMOFRTPROPS != null)
				{
					this._NUMOFRTPROPS.Value = row._NUMOFRTPROPS;
				}
				if (this._TYPEOFRTPROPS != null)
				{
					this._TYPEOFRTPROPS.Value = row._TYPEOFRTPROPS;
				}
				if (this._PROPSBAGCAPACITY != null)
				{
					this._PROPSBAGCAPACITY.Value = row._PROPSBAGCAPACITY;
				}
			}
			base.Finish();
		}
	}
}
