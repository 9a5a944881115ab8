using System;
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Gets the specified entry in the PropsParameters Database By Index.
    /// </summary>
	[ActionCategory("GoogleFu")]
	[Tooltip("Gets the specified entry in the PropsParameters Database By Index.")]
	public class GetPropsParametersDataByIndex : FsmStateAction
	{
        /// <summary>
        /// The object that contains the PropsParameters database.
        /// </summary>
		[RequiredField]
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("The object that contains the PropsParameters database.")]
		public FsmGameObject databaseObj;
		
        /// <summary>
        /// Row index of the entry you wish to retrieve.
        /// </summary>
		[RequiredField]
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("Row index of the entry you wish to retrieve.")]
		public FsmInt rowIndex;
        
        /// <summary>
        /// Row ID of the entry.
        /// </summary>
		[UIHint(UIHint.NamedVariable)]
        [Tooltip("Row ID of the entry.")]
		public FsmString rowName;

        /// <summary>
        /// Store the _name in a string variable.
        /// </summary>
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("Store the _name in a string variable.")]
		public FsmString _name;
		
        /// <summary>
        /// Store the _grademin in a float variable.
        /// </summary>
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("Store the _grademin in a float variable.")]
		public FsmFloat _grademin;
		
        /// <summary>
        /// Store the _grademax in a float variable.
        /// </summary>
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("Store the _grademax in a float variable.")]
		public FsmFloat _grademax;
		
        /// <summary>
        /// Store the _levelsmax in a int variable.
        /// </summary>
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("Store the _levelsmax in a int variable.")]
		public FsmInt _levelsmax;
		
        /// <summary>
        /// Store the _unlocklevel in a int variable.
        /// </summary>
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("Store the _unlocklevel in a int variable.")]
		public FsmInt _unlocklevel;
		
        /// <summary>
        /// Store the _upgradecoin in a int variable.
        /// </summary>
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("Store the _upgradecoin in a int variable.")]
		public FsmInt _upgradecoin;
		
        /// <summary>
        /// Store the _unlockprice in a int variable.
        /// </summary>
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("Store the _unlockprice in a int variable.")]
		public FsmInt _unlockprice;
		
        /// <summary>
        /// Store the _price in a int variable.
        /// </summary>
        [UIHint(UIHint.NamedVariable)]
        [Tooltip("Store the _price in a int variable.")]
		public FsmInt _price;
	
		public override void Reset ()
		{
            databaseObj = null;
			rowIndex = null;
			_name = null;
			_grademin = null;
			_grademax = null;
			_levelsmax = null;
			_unlocklevel = null;
			_upgradecoin = null;
			_unlockprice = null;
			_price = null;
		}

		public override void OnEnter ()
		{	
			// Without a database object or row index, the outputs are left as they are and the
			// action still ends.
			if(databaseObj != null && rowIndex != null){
				GoogleFu.PropsParameters database = databaseObj.Value.GetComponent<GoogleFu.PropsParameters>();
				int rowIndexValue = rowIndex.Value;
				int rowCount = database.Rows.Count;
				// An empty table has no row to wrap onto, so the action finishes without writing.
				if (rowCount == 0) {
					Finish ();
					return;
				}
				// A negative index counts back from the end by adding the row count until it is
				// non-negative; with 5 rows, -1 becomes 4 and -7 becomes 3.
				while (rowIndexValue < 0) {
					rowIndexValue += rowCount;
				}
				// An index past the last row wraps by subtracting the row count until it fits;
				// with 5 rows, 12 becomes 7 and then 2.
				for (; rowIndexValue > rowCount - 1; rowIndexValue -= rowCount) {
				}
				GoogleFu.PropsParametersRow row = database.Rows[rowIndexValue];
				// The row name is written only when the variable is currently empty, so a name
				// already held there is kept.
				if(rowName != null && rowName.Value == string.Empty)
					rowName.Value = database.rowNames[rowIndexValue];
				// Each output is filled only when a variable is assigned to it; unassigned outputs
				// are left untouched.
				if(_name != null)
					_name.Value = row._name;
				if(_grademin != null)
					_grademin.Value = row._grademin;
				if(_grademax != null)
					_grademax.Value = row._grademax;
				if(_levelsmax != null)
					_levelsmax.Value = row._levelsmax;
				if(_unlocklevel != null)
					_unlocklevel.Value = row._unlocklevel;
				if(_upgradecoin != null)
					_upgradecoin.Value = row._upgradecoin;
				if(_unlockprice != null)
					_unlockprice.Value = row._unlockprice;
				if(_price != null)
					_price.Value = row._price;
			}
			// The action always finishes during OnEnter, so the lookup runs once per state entry.
			Finish ();
		}
	}
}
