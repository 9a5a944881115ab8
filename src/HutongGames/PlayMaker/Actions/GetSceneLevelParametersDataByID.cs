/*
 * Retrieves one SceneLevelParameters row by its name and copies its eleven fields into FSM
 * variables whose types follow the row. _name, _zombies, _zombiesspawnpoints and _scenes go to
 * strings; _waves, _unitsperwave, _totalzombies, _playerspawnpoint and _reward go to ints; and
 * _timebetweenwaves and _timebetweeneachzombie go to floats. Nothing is looked up unless a
 * database slot and a non-empty row name are given. Every output is optional and is skipped when
 * unassigned.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleFu;
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Gets the specified entry in the SceneLevelParameters Database.")]
	[ActionCategory("GoogleFu")]
	public class GetSceneLevelParametersDataByID : FsmStateAction
	{
		[Tooltip("The object that contains the SceneLevelParameters database.")]
		[UIHint(UIHint.Variable)]
		[RequiredField]
		public FsmGameObject databaseObj;
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("Row name of the entry you wish to retrieve.")]
		public FsmString rowName;
		[Tooltip("Store the _name in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _name;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _waves in a int variable.")]
		public FsmInt _waves;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _unitsperwave in a int variable.")]
		public FsmInt _unitsperwave;
		[Tooltip("Store the _totalzombies in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _totalzombies;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _timebetweenwaves in a float variable.")]
		public FsmFloat _timebetweenwaves;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _timebetweeneachzombie in a float variable.")]
		public FsmFloat _timebetweeneachzombie;
		[Tooltip("Store the _zombies in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _zombies;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _playerspawnpoint in a int variable.")]
		public FsmInt _playerspawnpoint;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _zombiesspawnpoints in a string variable.")]
		public FsmString _zombiesspawnpoints;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the _reward in a int variable.")]
		public FsmInt _reward;
		[Tooltip("Store the _scenes in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _scenes;
		
		/// <summary>
		/// Clears the database, the row name and all eleven output slots so a newly added action
		/// starts unbound.
		/// </summary>
		public override void Reset()
		{
			this.databaseObj = null;
			this.rowName = null;
			this._name = null;
			this._waves = null;
			this._unitsperwave = null;
			this._totalzombies = null;
			this._timebetweenwaves = null;
			this._timebetweeneachzombie = null;
			this._zombies = null;
			this._playerspawnpoint = null;
			this._zombiesspawnpoints = null;
			this._reward = null;
			this._scenes = null;
		}
		
		public override void OnEnter()
		{
			// An empty row name is treated as no request, and the outputs then keep whatever
			// values they held.
			if (this.databaseObj != null && this.rowName != null && this.rowName.Value != string.Empty)
			{
				SceneLevelParameters sceneLevelParameters = this.databaseObj.Value.GetComponent<SceneLevelParameters>();
				// The row is fetched once, and each requested field below is read from it.
				SceneLevelParametersRow row = sceneLevelParameters.GetRow(this.rowName.Value);
				if (this._name != null)
				{
					this._name.Value = row._name;
				}
				if (this._waves != null)
				{
					this._waves.Value = row._waves;
				}
				if (this._unitsperwave != null)
				{
					this._unitsperwave.Value = row._unitsperwave;
				}
				if (this._totalzombies != null)
				{
					this._totalzombies.Value = row._totalzombies;
				}
				// _timebetweenwaves and _timebetweeneachzombie are floats, so they need float
				// variables rather than ints.
				if (this._timebetweenwaves != null)
				{
					this._timebetweenwaves.Value = row._timebetweenwaves;
				}
				if (this._timebetweeneachzombie != null)
				{
					this._timebetweeneachzombie.Value = row._timebetweeneachzombie;
				}
				// _zombies and _zombiesspawnpoints are copied as single strings, with no parsing
				// here.
				if (this._zombies != null)
				{
					this._zombies.Value = row._zombies;
				}
				if (this._playerspawnpoint != null)
				{
					this._playerspawnpoint.Value = row._playerspawnpoint;
				}
				if (this._zombiesspawnpoints != null)
				{
					this._zombiesspawnpoints.Value = row._zombiesspawnpoints;
				}
				if (this._reward != null)
				{
					this._reward.Value = row._reward;
				}
				if (this._scenes != null)
				{
					this._scenes.Value = row._scenes;
				}
			}
			// This is reached whether or not a row was read, so the FSM never stalls on this
			// action.
			base.Finish();
		}
	}
}
