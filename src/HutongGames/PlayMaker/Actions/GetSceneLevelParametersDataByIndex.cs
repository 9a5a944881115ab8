/*
 * Reads one row of the SceneLevelParameters table found on a game object and copies its columns
 * into FSM variables when the state is entered. OnEnter takes the component from databaseObj,
 * wraps rowIndex into the table's range, fetches that row, fills in the row's name only when
 * rowName holds an empty string, then writes each column whose output variable is assigned. Finish
 * is called on every path, so the action completes in the frame it is entered.
 */
using HutongGames.PlayMaker;
using GoogleFu;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("GoogleFu")]
	[Tooltip("Gets the specified entry in the SceneLevelParameters Database By Index.")]
	public class GetSceneLevelParametersDataByIndex : FsmStateAction
	{
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the SceneLevelParameters database.")]
		public FsmGameObject databaseObj;
	
		/// <summary>
		/// Any int is accepted here; OnEnter maps values outside 0..count-1 back into range instead
		/// of rejecting them.
		/// </summary>
		[RequiredField]
		[Tooltip("Row index of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		public FsmInt rowIndex;
	
		/// <summary>
		/// Works both ways: an empty string is replaced with the name of the fetched row, while a
		/// non-empty value is left untouched and plays no part in choosing the row.
		/// </summary>
		[Tooltip("Row ID of the entry.")]
		[UIHint(UIHint.Variable)]
		public FsmString rowName;
		
		[Tooltip("Store the _name in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _name;
		
		[Tooltip("Store the _waves in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _waves;
		
		[Tooltip("Store the _unitsperwave in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _unitsperwave;
		
		[Tooltip("Store the _totalzombies in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _totalzombies;
		
		[Tooltip("Store the _timebetweenwaves in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _timebetweenwaves;
		
		[Tooltip("Store the _timebetweeneachzombie in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _timebetweeneachzombie;
		
		[Tooltip("Store the _zombies in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _zombies;
		
		[Tooltip("Store the _playerspawnpoint in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _playerspawnpoint;
		
		[Tooltip("Store the _zombiesspawnpoints in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _zombiesspawnpoints;
		
		[Tooltip("Store the _reward in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _reward;
		
		[Tooltip("Store the _scenes in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _scenes;
		
		/// <summary>
		/// Clears the inputs and column outputs so OnEnter sees them as not supplied; rowName is
		/// not among the fields cleared here.
		/// </summary>
		public override void Reset()
		{
			databaseObj = null;
			rowIndex = null;
			_name = null;
			_waves = null;
			_unitsperwave = null;
			_totalzombies = null;
			_timebetweenwaves = null;
			_timebetweeneachzombie = null;
			_zombies = null;
			_playerspawnpoint = null;
			_zombiesspawnpoints = null;
			_reward = null;
			_scenes = null;
		}
		
		public override void OnEnter()
		{
			// Get _sceneLevelParameters database

			if (databaseObj != null && rowIndex != null)
			{
				SceneLevelParameters _sceneLevelParameters = databaseObj.Value.GetComponent<SceneLevelParameters>();
				
				// Get value

				int rowIndexValue = rowIndex.Value;
				int rowCount = _sceneLevelParameters.Rows.Count;
				// An empty table has no row to wrap onto, so the action finishes without writing.
				if (rowCount == 0)
				{
					Finish();
					return;
				}

				// Shifts a negative index up by whole table lengths until it is non-negative; with
				// 5 rows, -7 becomes -2 and then 3.
				while (rowIndexValue < 0)
				{
					rowIndexValue += rowCount;
				}
				// Counterpart for indices past the end: the step subtracts the row count until the
				// index is at most count-1, so with 5 rows 12 becomes 7 and then 2. Together the
				// two loops give the non-negative remainder of the index by the count, at a cost
				// that grows with how far out of range it was.
				for (; rowIndexValue > rowCount - 1; rowIndexValue -= rowCount)
				{
				}
				
				SceneLevelParametersRow row = _sceneLevelParameters.Rows[rowIndexValue];
				
				// Store values

				if (rowName != null && rowName.Value == string.Empty)
				{
					// rowNames is indexed with the same wrapped position as Rows, so the name
					// written matches the row whose values follow.
					rowName.Value = _sceneLevelParameters.rowNames[rowIndexValue];
				}
				
				// Each column is copied only when its output variable exists; a null field means
				// that column was not asked for and is skipped.
				if (_name != null)
				{
					_name.Value = row._name;
				}
				
				if (_waves != null)
				{
					_waves.Value = row._waves;
				}
				
				if (_unitsperwave != null)
				{
					_unitsperwave.Value = row._unitsperwave;
				}
				
				if (_totalzombies != null)
				{
					_totalzombies.Value = row._totalzombies;
				}
				
				if (_timebetweenwaves != null)
				{
					_timebetweenwaves.Value = row._timebetweenwaves;
				}
				
				if (_timebetweeneachzombie != null)
				{
					_timebetweeneachzombie.Value = row._timebetweeneachzombie;
				}
				
				if (_zombies != null)
				{
					_zombies.Value = row._zombies;
				}
				
				if (_playerspawnpoint != null)
				{
					_playerspawnpoint.Value = row._playerspawnpoint;
				}
				
				if (_zombiesspawnpoints != null)
				{
					_zombiesspawnpoints.Value = row._zombiesspawnpoints;
				}
				
				if (_reward != null)
				{
					_reward.Value = row._reward;
				}
				
				if (_scenes != null)
				{
					_scenes.Value = row._scenes;
				}
				
			}
			// Reached both after the copy and when databaseObj or rowIndex is null, so the action
			// completes either way without waiting.
			Finish();
		}
	}
}
