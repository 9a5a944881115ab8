/*
 * Writes the number of rows in a ZombieParameters component, found on the given game object, into
 * an int variable on state entry, then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("GoogleFu")]
    [Tooltip("Gets the specified entry in the ZombieParameters Database By Index.")]
    public class GetZombieParametersCount : FsmStateAction
    {
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("The object that contains the ZombieParameters database.")]
        public FsmGameObject databaseObj;

        [UIHint(UIHint.Variable)]
        [Tooltip("Row Count of the database.")]
        public FsmInt rowCount;

        public override void Reset()
        {
            databaseObj = null;
            rowCount = null;
        }

        public override void OnEnter()
        {
            // If either variable is unset, the count is not written and the action simply
            // finishes.
            if (databaseObj != null && rowCount != null )
            {
                // get a reference to the database
                GoogleFu.ZombieParameters database = databaseObj.Value.GetComponent<GoogleFu.ZombieParameters>();     
                rowCount.Value = database.Rows.Count;  // get the row count                

            }
            Finish();
        }
    }
}
