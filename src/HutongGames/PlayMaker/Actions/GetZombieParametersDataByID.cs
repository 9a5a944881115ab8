/*
 * Looks up a ZombieParameters row by name and copies its columns into FSM variables when the state
 * is entered. OnEnter requires a database object and a non-empty rowName, gets the
 * ZombieParameters component, lets its GetRow find the row, and writes each of the six columns
 * whose output variable is assigned before calling Finish.
 */
using HutongGames.PlayMaker;
using GoogleFu;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("GoogleFu")]
	[Tooltip("Gets the specified entry in the ZombieParameters Database.")]
	public class GetZombieParametersDataByID : FsmStateAction
	{
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The object that contains the ZombieParameters database.")]
		public FsmGameObject databaseObj;
	
		/// <summary>
		/// An empty name counts as not given and skips the whole lookup.
		/// </summary>
		[RequiredField]
		[Tooltip("Row name of the entry you wish to retrieve.")]
		[UIHint(UIHint.Variable)]
		public FsmString rowName;
		
		[Tooltip("Store the _name in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _name;
		
		[Tooltip("Store the _speed in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _speed;
		
		[Tooltip("Store the _attack in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _attack;
		
		[Tooltip("Store the _health in a float variable.")]
		[UIHint(UIHint.Variable)]
		public FsmFloat _health;
		
		[Tooltip("Store the _chancetodrop in a int variable.")]
		[UIHint(UIHint.Variable)]
		public FsmInt _chancetodrop;
		
		[Tooltip("Store the _comment in a string variable.")]
		[UIHint(UIHint.Variable)]
		public FsmString _comment;
		
		public override void Reset()
		{
			// Nulls every field, so nothing is read or written until the action is configured.
			databaseObj = null;
			rowName = null;
			_name = null;
			_speed = null;
			_attack = null;
			_health = null;
			_chancetodrop = null;
			_comment = null;
		}
		
		public override void OnEnter()
		{
			// Get _zombieParameters database

			if (databaseObj != null && rowName != null && rowName.Value != string.Empty)
			{
				ZombieParameters _zombieParameters = databaseObj.Value.GetComponent<ZombieParameters>();
				
				// Get value
				
				ZombieParametersRow row = _zombieParameters.GetRow(rowName.Value);
				
				// Store values
				
				if (_name != null)
				{
					_name.Value = row._name;
				}
				
				if (_speed != null)
				{
					_speed.Value = row._speed;
				}
				
				if (_attack != null)
				{
					// Column types are mixed: _speed and _health go to float variables, _attack
					// and _chancetodrop to int variables, so each receiving variable must match.
					_attack.Value = row._attack;
				}
				
				if (_health != null)
				{
					_health.Value = row._health;
				}
				
				if (_chancetodrop != null)
				{
					_chancetodrop.Value = row._chancetodrop;
				}
				
				if (_comment != null)
				{
					_comment.Value = row._comment;
				}
				
			}
			// Called whether or not the guard passed, so the state does not wait on this action.
			Finish();
		}
	}
}
