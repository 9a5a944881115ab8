/*
 * Copies one row of a ShieldParameters table, held as a component on a game object, into PlayMaker
 * variables when the state is entered. OnEnter wraps the index into range and picks the row. It
 * fills rowName from the table's rowNames list only when that variable is empty, then writes each
 * column only to the output variables that are assigned. The action finishes in the same call, so
 * it runs once per state entry.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("GoogleFu")]
    [Tooltip("Gets the specified entry in the ShieldParameters Database By Index.")]
    public class GetShieldParametersDataByIndex : FsmStateAction
    {
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("The object that contains the ShieldParameters database.")]
        public FsmGameObject databaseObj;

        [UIHint(UIHint.Variable)]
        [Tooltip("Row index of the entry you wish to retrieve.")]
        [RequiredField]
        public FsmInt rowIndex;

        [UIHint(UIHint.Variable)]
        [Tooltip("Row ID of the entry.")]
        public FsmString rowName;
        
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the _name in a string variable.")]
        public FsmString _name;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the _healthmin in a float variable.")]
        public FsmFloat _healthmin;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the _healthmax in a float variable.")]
        public FsmFloat _healthmax;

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

        public override void Reset()
        {
            databaseObj = null;
            rowIndex = null;
            _name = null;
            _healthmin = null;
            _healthmax = null;
            _levelsmax = null;
            _unlocklevel = null;
            _upgradecoin = null;
            _unlockprice = null;
        }

        public override void OnEnter()
        {
            // When the database object or index variable is unset, nothing is read, but the action
            // still finishes below.
            if (databaseObj != null && rowIndex != null )
            {
                // get a reference to the database
                GoogleFu.ShieldParameters database = databaseObj.Value.GetComponent<GoogleFu.ShieldParameters>();     

                // ensure that the rowIndex is within the database bounds
                int rowIndexValue = rowIndex.Value;
                int rowCount = database.Rows.Count;
                // An empty table has no row to wrap onto, so the action finishes without writing.
                if (rowCount == 0) { Finish(); return; }
                // Out-of-range indices wrap by whole table lengths: with 4 rows, -1 becomes 3 and
                // 9 becomes 5 then 1, so negative indices count back from the end.
                while (rowIndexValue < 0) { rowIndexValue += rowCount; }
                while (rowIndexValue > (rowCount - 1)) { rowIndexValue -= rowCount; }
                    // get a reference to the specified row by index
                    GoogleFu.ShieldParametersRow row = database.Rows[rowIndexValue];

                // if only the index is provided (no row ID) fetch it from the database
                if (rowName != null && rowName.Value == string.Empty) { rowName.Value = database.rowNames[rowIndexValue]; }
                
                // Unassigned output variables are skipped and keep their current values; each
                // assigned one receives the matching column of the chosen row.
                if (_name != null) { _name.Value = row._name; /* Get _name */ }
                if (_healthmin != null) { _healthmin.Value = row._healthmin; /* Get _healthmin */ }
                if (_healthmax != null) { _healthmax.Value = row._healthmax; /* Get _healthmax */ }
                if (_levelsmax != null) { _levelsmax.Value = row._levelsmax; /* Get _levelsmax */ }
                if (_unlocklevel != null) { _unlocklevel.Value = row._unlocklevel; /* Get _unlocklevel */ }
                if (_upgradecoin != null) { _upgradecoin.Value = row._upgradecoin; /* Get _upgradecoin */ }
                if (_unlockprice != null) { _unlockprice.Value = row._unlockprice; /* Get _unlockprice */ }
                
            }
            // Every path calls Finish, including the empty-table return above, so the state never
            // waits on this action.
            Finish();
        }
    }
}
