/*
 * Looks up a ShieldParameters row by its name and copies the requested columns into FSM variables
 * when the state is entered. Finding the row is left to the table's GetRow; this action only
 * guards its inputs, writes each column whose output variable is set, and finishes in the same
 * frame.
 */
using HutongGames.PlayMaker;
using GoogleFu;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("GoogleFu")]
	[Tooltip("Gets the specified entry in the ShieldParameters Database.")]
	public class GetShieldParametersDataByID : FsmStateAction
	{
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the ShieldParameters database.")]
		public FsmGameObject databaseObj;
	
		/// <summary>
		/// Must be non-empty: an empty name makes OnEnter skip the lookup and write no outputs.
		/// </summary>
		[RequiredField]
		[Tooltip("Row name of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		public FsmString rowName;
		
		[Tooltip("Store the _name in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _name;
		
		[Tooltip("Store the _healthmin in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _healthmin;
		
		[Tooltip("Store the _healthmax in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _healthmax;
		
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
		
		/// <summary>
		/// Nulls every field so an unconfigured action reads no database and writes no output.
		/// </summary>
		public override void Reset()
		{
			databaseObj = null;
			rowName = null;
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
			// Get _shieldParameters database

			if (databaseObj != null && rowName != null && rowName.Value != string.Empty)
			{
				ShieldParameters _shieldParameters = databaseObj.Value.GetComponent<ShieldParameters>();
				
				// Get value
				
				ShieldParametersRow row = _shieldParameters.GetRow(rowName.Value);
				
				// Store values
				
				if (_name != null)
				{
					// Outputs are independent: any subset may be assigned, and a null one is
					// skipped without affecting the rest.
					_name.Value = row._name;
				}
				
				if (_healthmin != null)
				{
					_healthmin.Value = row._healthmin;
				}
				
				if (_healthmax != null)
				{
					_healthmax.Value = row._healthmax;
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
				
			}
			// Called on every path, including when the inputs fail the guard, so the state never
			// waits on this action.
			Finish();
		}
	}
}
