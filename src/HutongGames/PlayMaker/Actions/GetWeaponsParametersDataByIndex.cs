/*
 * Fetches a WeaponsParameters row by its position and copies its columns into FSM variables when
 * the state is entered. OnEnter reads the component from databaseObj, returns early on an empty
 * table, wraps rowIndex into range, fetches the row, fills rowName from the parallel rowNames list
 * only when that variable holds an empty string, and then copies each column whose output variable
 * is assigned. Finish runs on every path, including the early return, so the action completes in
 * the frame it starts.
 */
using HutongGames.PlayMaker;
using GoogleFu;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("GoogleFu")]
	[Tooltip("Gets the specified entry in the WeaponsParameters Database By Index.")]
	public class GetWeaponsParametersDataByIndex : FsmStateAction
	{
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the WeaponsParameters database.")]
		public FsmGameObject databaseObj;
	
		/// <summary>
		/// Not limited to 0..count-1: negative and too-large values are wrapped onto an existing
		/// row, so with 4 rows both -1 and 7 select row 3.
		/// </summary>
		[RequiredField]
		[Tooltip("Row index of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		public FsmInt rowIndex;
	
		/// <summary>
		/// Output as well as flag: an empty string receives the fetched row's name, any other value
		/// is kept and does not affect which row is read.
		/// </summary>
		[Tooltip("Row ID of the entry.")]
		[UIHint(UIHint.Variable)]
		public FsmString rowName;
		
		[Tooltip("Store the _name in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _name;
		
		[Tooltip("Store the _fireratemin in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _fireratemin;
		
		[Tooltip("Store the _fireratemax in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _fireratemax;
		
		[Tooltip("Store the _clipsizemin in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _clipsizemin;
		
		[Tooltip("Store the _clipsizemax in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _clipsizemax;
		
		[Tooltip("Store the _reloadingspeedmin in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _reloadingspeedmin;
		
		[Tooltip("Store the _reloadingspeedmax in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _reloadingspeedmax;
		
		[Tooltip("Store the _damagemin in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _damagemin;
		
		[Tooltip("Store the _damagemax in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _damagemax;
		
		[Tooltip("Store the _accuracymin in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _accuracymin;
		
		[Tooltip("Store the _accuracymax in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _accuracymax;
		
		[Tooltip("Store the _levelsmax in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _levelsmax;
		
		[Tooltip("Store the _unlocklevel in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _unlocklevel;
		
		[Tooltip("Store the _upgradecoin in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _upgradecoin;
		
		[Tooltip("Store the _unlockprice in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _unlockprice;
		
		[Tooltip("Store the _bulletprice in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _bulletprice;
		
		/// <summary>
		/// Sets the inputs and column outputs to null; rowName is left as it was.
		/// </summary>
		public override void Reset()
		{
			databaseObj = null;
			rowIndex = null;
			_name = null;
			_fireratemin = null;
			_fireratemax = null;
			_clipsizemin = null;
			_clipsizemax = null;
			_reloadingspeedmin = null;
			_reloadingspeedmax = null;
			_damagemin = null;
			_damagemax = null;
			_accuracymin = null;
			_accuracymax = null;
			_levelsmax = null;
			_unlocklevel = null;
			_upgradecoin = null;
			_unlockprice = null;
			_bulletprice = null;
		}
		
		public override void OnEnter()
		{
			// Get _weaponsParameters database

			if (databaseObj != null && rowIndex != null)
			{
				// The component is fetched on every entry rather than kept between entries.
				WeaponsParameters _weaponsParameters = databaseObj.Value.GetComponent<WeaponsParameters>();
				
				// Get value

				int rowIndexValue = rowIndex.Value;
				// The count is taken once and used by both wrapping loops, so the index ends in
				// 0..rowCount-1 before Rows is indexed.
				int rowCount = _weaponsParameters.Rows.Count;
				// An empty table has no row to wrap onto, so the action finishes without writing.
				if (rowCount == 0)
				{
					Finish();
					return;
				}

				// Adds the count until the index is non-negative; with 4 rows, -9 goes to -5, then
				// -1, then 3.
				while (rowIndexValue < 0)
				{
					rowIndexValue += rowCount;
				}
				// Subtracts the count while the index is past the last row, so with 4 rows 10
				// becomes 6 and then 2; the loop has no body and its step expression does the
				// work.
				for (; rowIndexValue > rowCount - 1; rowIndexValue -= rowCount)
				{
				}
				
				WeaponsParametersRow row = _weaponsParameters.Rows[rowIndexValue];
				
				// Store values

				if (rowName != null && rowName.Value == string.Empty)
				{
					// The same wrapped index selects the name in rowNames, keeping it paired with
					// the row read above.
					rowName.Value = _weaponsParameters.rowNames[rowIndexValue];
				}
				
				// Each column below is written only when its variable is assigned, so any subset
				// of outputs may be used.
				if (_name != null)
				{
					_name.Value = row._name;
				}
				
				if (_fireratemin != null)
				{
					_fireratemin.Value = row._fireratemin;
				}
				
				if (_fireratemax != null)
				{
					_fireratemax.Value = row._fireratemax;
				}
				
				if (_clipsizemin != null)
				{
					_clipsizemin.Value = row._clipsizemin;
				}
				
				if (_clipsizemax != null)
				{
					_clipsizemax.Value = row._clipsizemax;
				}
				
				if (_reloadingspeedmin != null)
				{
					_reloadingspeedmin.Value = row._reloadingspeedmin;
				}
				
				if (_reloadingspeedmax != null)
				{
					_reloadingspeedmax.Value = row._reloadingspeedmax;
				}
				
				if (_damagemin != null)
				{
					_damagemin.Value = row._damagemin;
				}
				
				if (_damagemax != null)
				{
					_damagemax.Value = row._damagemax;
				}
				
				if (_accuracymin != null)
				{
					_accuracymin.Value = row._accuracymin;
				}
				
				if (_accuracymax != null)
				{
					_accuracymax.Value = row._accuracymax;
				}
				
				if (_levelsmax != null)
				{
					_levelsmax.Value = row._levelsmax;
				}
				
				if (_unlocklevel != null)
				{
					_unlocklevel.Value = row._unlocklevel;
				}
				
				if (_upgradecoin != null)
				{
					_upgradecoin.Value = row._upgradecoin;
				}
				
				if (_unlockprice != null)
				{
					_unlockprice.Value = row._unlockprice;
				}
				
				if (_bulletprice != null)
				{
					_bulletprice.Value = row._bulletprice;
				}
				
			}
			// Also reached when databaseObj or rowIndex is null, which ends the action without
			// touching any output.
			Finish();
		}
	}
}
