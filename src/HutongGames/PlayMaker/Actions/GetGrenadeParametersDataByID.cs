/*
 * PlayMaker action that finds one GrenadeParameters row by its row name and copies its fields into
 * whichever FSM variables are assigned. On entering the state, it takes the component from the
 * database object, asks it for the row, and writes each field whose target variable is set,
 * skipping the rest. It then finishes at once, so it runs once each time the state is entered.
 */
using UnityEngine;
using GoogleFu;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("GoogleFu")]
	[Tooltip("Gets the specified entry in the GrenadeParameters Database.")]
	public class GetGrenadeParametersDataByID : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
        [Tooltip("The object that contains the GrenadeParameters database.")]
		public FsmGameObject databaseObj;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("Row name of the entry you wish to retrieve.")]
		public FsmString rowName;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _name in a string variable.")]
		public FsmString _name;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _damagemin in a float variable.")]
		public FsmFloat _damagemin;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _damagemax in a float variable.")]
		public FsmFloat _damagemax;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _rangemin in a float variable.")]
		public FsmFloat _rangemin;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _rangemax in a float variable.")]
		public FsmFloat _rangemax;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _levelsmax in a int variable.")]
		public FsmInt _levelsmax;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _unlocklevel in a int variable.")]
		public FsmInt _unlocklevel;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _upgradecoin in a int variable.")]
		public FsmInt _upgradecoin;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _unlockprice in a int variable.")]
		public FsmInt _unlockprice;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _price in a int variable.")]
		public FsmInt _price;

        /// <summary>
        /// Clears every field so a newly added or reset action starts with no database object, no
        /// row name and no output targets.
        /// </summary>
        public override void Reset()
		{
			databaseObj = null;
			rowName = null;
			_name = null;
			_damagemin = null;
			_damagemax = null;
			_rangemin = null;
			_rangemax = null;
			_levelsmax = null;
			_unlocklevel = null;
			_upgradecoin = null;
			_unlockprice = null;
			_price = null;
        }

        public override void OnEnter()
		{
			// The lookup runs only when an object and a non-empty row name are given; otherwise
			// nothing is written and the action just finishes.
			if (databaseObj != null && rowName != null && rowName.Value != string.Empty)
			{
				GrenadeParameters dataLoader = databaseObj.Value.GetComponent<GrenadeParameters>();
				GrenadeParametersRow dataRow = dataLoader.GetRow(rowName.Value);
				
				// Each output is optional: a null wrapper means that variable was left unassigned,
				// so its field is skipped.
				if(_name != null) _name.Value = dataRow._name;
				
				if(_damagemin != null) _damagemin.Value = dataRow._damagemin;
				if(_damagemax != null) _damagemax.Value = dataRow._damagemax;
				if(_rangemin != null) _rangemin.Value = dataRow._rangemin;
				if(_rangemax != null) _rangemax.Value = dataRow._rangemax;

				if(_levelsmax != null) _levelsmax.Value = dataRow._levelsmax;
				if(_unlocklevel != null) _unlocklevel.Value = dataRow._unlocklevel;
				if(_upgradecoin != null) _upgradecoin.Value = dataRow._upgradecoin;
				if(_unlockprice != null) _unlockprice.Value = dataRow._unlockprice;
				if(_price != null) _price.Value = dataRow._price;
			}
			
			// Finish is reached on every path, so the state never stays on this action.
			Finish();
		}
	}
}
