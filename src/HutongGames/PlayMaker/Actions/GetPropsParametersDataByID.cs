/*
 * Looks up a PropsParameters row by name and copies its fields into FSM variables of matching
 * types: _name as a string, _grademin and _grademax as floats, and _levelsmax, _unlocklevel,
 * _upgradecoin, _unlockprice and _price as ints. The lookup runs only with a database slot and a
 * non-empty row name. Each output is written only when its slot is assigned. Finish is called on
 * every path, so the action completes in one frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("GoogleFu")]
	[Tooltip("Gets the specified entry in the PropsParameters Database.")]
	public class GetPropsParametersDataByID : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the PropsParameters database.")]
		public FsmGameObject databaseObj;
		[Tooltip("Row name of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		[RequiredField]
		public FsmString rowName;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _name in a string variable.")]
		public FsmString _name;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _grademin in a float variable.")]
		public FsmFloat _grademin;
		[Tooltip("Store the _grademax in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _grademax;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _levelsmax in a int variable.")]
		public FsmInt _levelsmax;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _unlocklevel in a int variable.")]
		public FsmInt _unlocklevel;
		[Tooltip("Store the _upgradecoin in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _upgradecoin;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _unlockprice in a int variable.")]
		public FsmInt _unlockprice;
		[Tooltip("Store the _price in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _price;
		
		/// <summary>
		/// Clears every slot, including rowName, so a fresh action has nothing bound.
		/// </summary>
		public override void Reset()
		{
			this.databaseObj = null;
			this.rowName = null;
			this._name = null;
			this._grademin = null;
			this._grademax = null;
			this._levelsmax = null;
			this._unlocklevel = null;
			this._upgradecoin = null;
			this._unlockprice = null;
			this._price = null;
		}
		
		public override void OnEnter()
		{
			// All three conditions must hold; an empty name skips the lookup and leaves earlier
			// output values as they were.
			if (this.databaseObj != null && this.rowName != null && this.rowName.Value != string.Empty)
			{
				PropsParameters propsParameters = this.databaseObj.Value.GetComponent<PropsParameters>();
				// A single GetRow call supplies every field copied below.
				PropsParametersRow row = propsParameters.GetRow(this.rowName.Value);
				if (this._name != null)
				{
					this._name.Value = row._name;
				}
				// _grademin and _grademax go to float variables, unlike the int fields after them.
				if (this._grademin != null)
				{
					this._grademin.Value = row._grademin;
				}
				if (this._grademax != null)
				{
					this._grademax.Value = row._grademax;
				}
				if (this._levelsmax != null)
				{
					this._levelsmax.Value = row._levelsmax;
				}
				if (this._unlocklevel != null)
				{
					this._unlocklevel.Value = row._unlocklevel;
				}
				if (this._upgradecoin != null)
				{
					this._upgradecoin.Value = row._upgradecoin;
				}
				if (this._unlockprice != null)
				{
					this._unlockprice.Value = row._unlockprice;
				}
				if (this._price != null)
				{
					this._price.Value = row._price;
				}
			}
			base.Finish();
		}
	}
}
