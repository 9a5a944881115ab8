/*
 * Writes the row count of the SceneLevelParameters component on the bound GameObject into an int
 * variable and then finishes in the same frame. Nothing is stored if the database slot or the
 * output slot is unassigned, and an empty table gives a count of 0.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the SceneLevelParameters Database By Index.")]
	[ActionCategory("GoogleFu")]
	public class GetSceneLevelParametersCount : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the SceneLevelParameters database.")]
		public FsmGameObject databaseObj;
		[UIHint(UIHint.Variable)]
		[Tooltip("Row Count of the database.")]
		public FsmInt rowCount;
		
		public override void Reset()
		{
			this.databaseObj = null;
			this.rowCount = null;
		}
		
		public override void OnEnter()
		{
			if (this.databaseObj != null && this.rowCount != null)
			{
				SceneLevelParameters sceneLevelParameters = this.databaseObj.Value.GetComponent<SceneLevelParameters>();
				this.rowCount.Value = sceneLevelParameters.Rows.Count;
			}
			base.Finish();
		}
	}
}
