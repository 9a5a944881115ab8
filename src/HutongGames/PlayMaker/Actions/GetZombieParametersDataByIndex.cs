using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Copies one ZombieParameters row, picked by index, into whichever output variables are bound;
    /// unbound outputs are skipped.
    /// </summary>
    [ActionCategory("GoogleFu")]
    [Tooltip("Gets the specified entry in the ZombieParameters Database By Index.")]
    public class GetZombieParametersDataByIndex : FsmStateAction
    {
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("The object that contains the ZombieParameters database.")]
        public FsmGameObject databaseObj;

        [UIHint(UIHint.Variable)]
        [Tooltip("Row index of the entry you wish to retrieve.")]
        [RequiredField]
        public FsmInt rowIndex;

        /// <summary>
        /// Filled only while it holds an empty string, using the wrapped index; any other value is
        /// kept and never picks the row.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Row ID of the entry.")]
        public FsmString rowName;
        
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the _name in a string variable.")]
        public FsmString _name;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the _speed in a float variable.")]
        public FsmFloat _speed;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the _attack in a int variable.")]
        public FsmInt _attack;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the _health in a float variable.")]
        public FsmFloat _health;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the _chancetodrop in a int variable.")]
        public FsmInt _chancetodrop;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the _comment in a string variable.")]
        public FsmString _comment;

        public override void Reset()
        {
            databaseObj = null;
            rowIndex = null;
            _name = null;
            _speed = null;
            _attack = null;
            _health = null;
            _chancetodrop = null;
            _comment = null;
        }

        public override void OnEnter()
        {
            if (databaseObj != null && rowIndex != null )
            {
                // get a reference to the database
                GoogleFu.ZombieParameters database = databaseObj.Value.GetComponent<GoogleFu.ZombieParameters>();     

                // ensure that the rowIndex is within the database bounds
                int rowIndexValue = rowIndex.Value;
                int rowCount = database.Rows.Count;
                // An empty table has no row to wrap onto, so the action finishes without writing.
                if (rowCount == 0) { Finish(); return; }
                // Wraps by whole row counts. With 3 rows, -4 becomes 2 and 5 becomes 2. The same
                // wrapped index picks both the row and its name.
                while (rowIndexValue < 0) { rowIndexValue += rowCount; }
                while (rowIndexValue > (rowCount - 1)) { rowIndexValue -= rowCount; }
                    // get a reference to the specified row by index
                    GoogleFu.ZombieParametersRow row = database.Rows[rowIndexValue];

                // if only the index is provided (no row ID) fetch it from the database
                if (rowName != null && rowName.Value == string.Empty) { rowName.Value = database.rowNames[rowIndexValue]; }
                
                // Each column is written only when bound, so one action can fetch any subset.
                if (_name != null) { _name.Value = row._name; /* Get _name */ }
                if (_speed != null) { _speed.Value = row._speed; /* Get _speed */ }
                if (_attack != null) { _attack.Value = row._attack; /* Get _attack */ }
                if (_health != null) { _health.Value = row._health; /* Get _health */ }
                if (_chancetodrop != null) { _chancetodrop.Value = row._chancetodrop; /* Get _chancetodrop */ }
                if (_comment != null) { _comment.Value = row._comment; /* Get _comment */ }
                
            }
            // Finishes on the first frame whether or not a row was read.
            Finish();
        }
    }
}
