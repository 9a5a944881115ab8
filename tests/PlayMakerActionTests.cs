/*
 * Each test builds PlayMaker actions by reflection, binds FsmVariables into their public fields,
 * and runs them by entering a one-state Fsm, then compares the variables with values read straight
 * from the sheet JSON files. Table creates each GoogleFu table component once per test and caches
 * it, so every action over a table and any clearing of its lists touch the same instance.
 * TableAction binds the database object and, on request, fills every output with a -7 marker.
 * AssertOutputs then expects either the matching row cell or that marker, and checks only outputs
 * that were bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

/// <summary>
/// The PlayMaker actions on an Fsm set up as a designer would: the GoogleFu table readers over the
/// game's sheets (src/Resources/Data), DoLocomotion, GotoPreviousState, the GunManager readers and
/// the NGUI int label.
/// </summary>
public class PlayMakerActionTests : SceneTest
{
	// Data rows of each sheet.
	static readonly Dictionary<string, int> RowCounts = new Dictionary<string, int>
	{
		["GrenadeParameters"] = 3, ["PlayerLevelParameters"] = 6, ["PropsAttributes"] = 5,
		["PropsLevelSetting"] = 4, ["PropsParameters"] = 4, ["SceneLevelParameters"] = 5,
		["ShieldParameters"] = 3, ["WeaponsParameters"] = 3, ["ZombieParameters"] = 5
	};
	// PlayerLevelParameters has no Count or ByID action, GrenadeParameters no ByIndex action.
	static readonly string[] IdTables = RowCounts.Keys.Where(t => t != "PlayerLevelParameters").ToArray();
	static readonly string[] IndexTables = RowCounts.Keys.Where(t => t != "GrenadeParameters").ToArray();

	/// <summary>
	/// One component per table name for the whole test, so the actions and any direct edit of a
	/// table's lists share one database.
	/// </summary>
	readonly Dictionary<string, Component> tables = new Dictionary<string, Component>();

	// The table component on its own scene object; it fills itself in Awake.
	Component Table(string name)
	{
		// The table type is known only by name, so the generic AddComponent is built at run time
		// from "GoogleFu.<name>, Assembly-CSharp".
		if (!tables.ContainsKey(name))
			tables[name] = (Component)typeof(GameObject).GetMethod("AddComponent")
				.MakeGenericMethod(Type.GetType("GoogleFu." + name + ", Assembly-CSharp")).Invoke(new GameObject(name), null);
		return tables[name];
	}

	// Get<table><kind> with its database and the given variables bound; with outputs, every column
	// output is bound to a variable holding a marker value.
	FsmStateAction TableAction(string table, string kind, bool outputs, params (string field, object variable)[] variables)
	{
		// The action type name is Get + table + kind, for example GetWeaponsParametersDataByIndex;
		// a table and kind with no such action gives null here and fails at CreateInstance.
		Type type = typeof(GotoPreviousState).Assembly.GetType("HutongGames.PlayMaker.Actions.Get" + table + kind);
		FsmStateAction action = (FsmStateAction)Activator.CreateInstance(type);
		type.GetField("databaseObj").SetValue(action, new FsmGameObject { Value = Table(table).gameObject });
		foreach (var (field, variable) in variables)
			type.GetField(field).SetValue(action, variable);
		// Each output gets a new variable of its own type whose Value is -7 converted to that
		// Value type, so a string output holds "-7"; outputs left unbound stay null.
		foreach (FieldInfo field in outputs ? Outputs(action) : new FieldInfo[0])
		{
			object variable = Activator.CreateInstance(field.FieldType);
			FieldInfo value = field.FieldType.GetField("Value");
			value.SetValue(variable, Convert.ChangeType(-7, value.FieldType));
			field.SetValue(action, variable);
		}
		return action;
	}

	/// <summary>
	/// Column outputs are the public fields whose names start with '_'.
	/// </summary>
	static IEnumerable<FieldInfo> Outputs(FsmStateAction action)
	{
		return action.GetType().GetFields().Where(f => f.Name.StartsWith("_"));
	}

	/// <summary>
	/// Data row index maps to array element index + 2 in the sheet file, so row 0 is element 2 and
	/// row 1 is element 3.
	/// </summary>
	static JsonElement Row(string table, int index)
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Data", table + ".json");
		return JsonDocument.Parse(File.ReadAllText(file)).RootElement[index + 2];
	}

	static string Id(string table, int index)
	{
		return Row(table, index).GetProperty("GOOGLEFU_ID").GetString();
	}

	// Each bound output holds the row's column named as the field without '_' (any case), or
	// still its marker when row is null.
	static void AssertOutputs(FsmStateAction action, JsonElement? row)
	{
		// Unbound outputs are null and skipped, which lets a test bind only some of them.
		foreach (FieldInfo field in Outputs(action).Where(f => f.GetValue(action) != null))
		{
			object variable = field.GetValue(action);
			FieldInfo value = variable.GetType().GetField("Value");
			object expected = Convert.ChangeType(-7, value.FieldType);
			if (row != null)
			{
				// Column names lose their '_' and field names only their outer '_', compared
				// ignoring case, so _name matches Name; Single fails if no column or more than one
				// matches.
				JsonElement cell = row.Value.EnumerateObject().Single(c => string.Equals(c.Name.Replace("_", ""),
					field.Name.Trim('_'), StringComparison.OrdinalIgnoreCase)).Value;
				// Strings compare as text; numbers are read as double and converted to the
				// output's Value type, so 2.0 becomes the int 2 for an FsmInt.
				expected = cell.ValueKind == JsonValueKind.String ? cell.GetString() : Convert.ChangeType(cell.GetDouble(), value.FieldType);
			}
			// The action type and field name are part of both tuples so a failure shows which
			// output differed.
			Assert.Equal((action.GetType().Name, field.Name, expected), (action.GetType().Name, field.Name, value.GetValue(variable)));
		}
	}

	/// <summary>
	/// With a null owner a new object carries the Fsm; the asserts right after Enter rely on
	/// SetState running the actions on entry, with no Update.
	/// </summary>
	static Fsm Enter(GameObject owner, params FsmStateAction[] actions)
	{
		Fsm fsm = new Fsm(owner ?? new GameObject("Fsm"));
		fsm.AddState("State", actions);
		fsm.SetState("State");
		return fsm;
	}

	[Fact]
	public void CountActionsGiveTheirTablesRowCount()
	{
		var counts = IdTables.ToDictionary(t => t, t => new FsmInt());
		// All Count actions share one state and each writes its own FsmInt.
		Enter(null, IdTables.Select(t => TableAction(t, "Count", false, ("rowCount", counts[t]))).ToArray());

		foreach (string table in IdTables)
			Assert.Equal((table, RowCounts[table]), (table, counts[table].Value));
	}

	[Fact]
	public void RowActionsCopyEveryColumnOfTheirRowFromTheSheet()
	{
		// By index: more than one round past the end wraps to row 1 and fills the empty row name.
		var names = IndexTables.ToDictionary(t => t, t => new FsmString());
		var byIndex = IndexTables.Select(t => TableAction(t, "DataByIndex", true,
			("rowIndex", new FsmInt { Value = 2 * RowCounts[t] + 1 }), ("rowName", names[t]))).ToArray();
		// ByID looks up the last row by its id, for example row 4 of ZombieParameters' 5 rows.
		var byId = IdTables.Select(t => TableAction(t, "DataByID", true,
			("rowName", new FsmString { Value = Id(t, RowCounts[t] - 1) }))).ToArray();
		Enter(null, byIndex.Concat(byId).ToArray());

		for (int i = 0; i < IndexTables.Length; i++)
		{
			// With 3 rows, index 2 * 3 + 1 = 7 wraps to row 1, and the empty rowName receives that
			// row's id.
			Assert.Equal(Id(IndexTables[i], 1), names[IndexTables[i]].Value);
			AssertOutputs(byIndex[i], Row(IndexTables[i], 1));
		}
		for (int i = 0; i < IdTables.Length; i++)
			AssertOutputs(byId[i], Row(IdTables[i], RowCounts[IdTables[i]] - 1));
		// Ties the reflected check to a typed field: the weapons action at index 7 lands on row 1,
		// whose name is AK47.
		Assert.Equal("AK47", byIndex.OfType<GetWeaponsParametersDataByIndex>().Single()._name.Value);
	}

	[Fact]
	public void ByIndexWrapsNegativeIndicesAndKeepsAGivenRowName()
	{
		// Only the first output is bound; -(count + 1) wraps twice to the last row.
		var names = IndexTables.ToDictionary(t => t, t => new FsmString { Value = "Kept" });
		var actions = IndexTables.Select(t => TableAction(t, "DataByIndex", false,
			("rowIndex", new FsmInt { Value = -RowCounts[t] - 1 }), ("rowName", names[t]))).ToArray();
		foreach (FsmStateAction action in actions)
		{
			// This output gets a plain new variable, not the marker, and is still checked against
			// the row; the other outputs stay null and are skipped.
			FieldInfo first = Outputs(action).First();
			first.SetValue(action, Activator.CreateInstance(first.FieldType));
		}
		Enter(null, actions);

		for (int i = 0; i < IndexTables.Length; i++)
		{
			// A rowName that already holds text is not overwritten, unlike the empty one filled in
			// the test above.
			Assert.Equal("Kept", names[IndexTables[i]].Value);
			AssertOutputs(actions[i], Row(IndexTables[i], RowCounts[IndexTables[i]] - 1));
		}
	}

	[Fact]
	public void EmptyTableOrEmptyRowNameLeavesTheOutputsAlone()
	{
		// Every ByIndex action over an emptied table.
		foreach (string table in IndexTables)
		{
			((IList)Table(table).GetType().GetField("Rows").GetValue(Table(table))).Clear();
			((IList)Table(table).GetType().GetField("rowNames").GetValue(Table(table))).Clear();
		}
		var names = IndexTables.ToDictionary(t => t, t => new FsmString());
		// Index 0 over a table with no rows, and next an empty id over full tables.
		var byIndex = IndexTables.Select(t => TableAction(t, "DataByIndex", true, ("rowIndex", new FsmInt()), ("rowName", names[t]))).ToArray();
		var byId = IdTables.Select(t => TableAction(t, "DataByID", true, ("rowName", new FsmString()))).ToArray();
		Enter(null, byIndex.Concat(byId).ToArray());

		// Neither action kind wrote a row name.
		Assert.All(names.Values, name => Assert.Equal("", name.Value));
		Assert.All(byIndex.Concat(byId), action =>
		{
			// Both kinds still finish and leave every output at its -7 marker.
			Assert.True(action.Finished);
			AssertOutputs(action, null);
		});
	}

	[Fact]
	public void DoLocomotionDrivesTheAnimatorEveryFrameOrOnce()
	{
		GameObject owner = new GameObject("Zombie");
		Animator everyFrame = owner.AddComponent<Animator>();
		Animator once = new GameObject("Walker").AddComponent<Animator>();
		FsmFloat speed = new FsmFloat { Value = 2f }, angle = new FsmFloat { Value = 30f };
		DoLocomotion noAnimator = new DoLocomotion { gameObject = new FsmOwnerDefault { GameObject = new GameObject("Prop") },
			speed = speed, angle = angle, everyFrame = true };
		// An empty FsmOwnerDefault resolves to the Fsm's owner, so the first action drives the
		// Zombie's animator.
		Fsm fsm = Enter(owner,
			new DoLocomotion { gameObject = new FsmOwnerDefault(), speed = speed, angle = angle, everyFrame = true },
			new DoLocomotion { gameObject = new FsmOwnerDefault { GameObject = once.gameObject }, speed = speed, angle = angle },
			noAnimator);
		Assert.Equal((2f, 30f), (everyFrame.GetFloat("Speed"), everyFrame.GetFloat("Direction")));

		speed.Value = 4f;
		angle.Value = -10f;
		// Only the everyFrame actions run again on Update.
		fsm.Update();

		Assert.Equal((4f, -10f), (everyFrame.GetFloat("Speed"), everyFrame.GetFloat("Direction")));
		Assert.Equal((2f, 30f), (once.GetFloat("Speed"), once.GetFloat("Direction")));
		// The action aimed at an object with no Animator finishes even though everyFrame is set.
		Assert.True(noAnimator.Finished);
	}

	[Fact]
	public void GotoPreviousStateReturnsToTheStateItCameFrom()
	{
		Fsm fsm = new Fsm(new GameObject("Menu"));
		fsm.AddState("Main");
		fsm.AddState("Back", new GotoPreviousState());

		// Without an earlier state there is nowhere to return to, so Back stays active.
		fsm.SetState("Back");
		Assert.Equal("Back", fsm.ActiveState.Name);

		fsm.SetState("Main");
		// Entering Back from Main returns at once, so after SetState the active state is already
		// Main.
		fsm.SetState("Back");
		Assert.Equal("Main", fsm.ActiveState.Name);
	}

	[Fact]
	public void GunManagerActionsCopyTheScenesGunManagerValues()
	{
		Load<GunManager>("GunManager", gun =>
		{
			gun.maxBloodSplatterCount = 12;
			gun.zombitHitBloodShowChance = 0.25f;
		});
		FsmInt count = new FsmInt();
		FsmFloat chance = new FsmFloat();
		// The actions get no reference to the GunManager, so they read the one loaded into the
		// scene above.
		Enter(null, new GunManagerGetMaxBloodSplatterCount { maxBloodSplatterCount = count },
			new GunManagerGetZombitHitBloodShowChance { zombitHitBloodShowChance = chance });

		Assert.Equal((12, 0.25f), (count.Value, chance.Value));
	}

	[Fact]
	public void NguiUpdateLabelTextWithIntWritesTheLabelOnceOrEveryFrame()
	{
		GameObject owner = new GameObject("Score");
		UILabel everyFrame = owner.AddComponent<UILabel>();
		UILabel once = new GameObject("Best").AddComponent<UILabel>();
		FsmInt value = new FsmInt { Value = 5 };
		Fsm fsm = Enter(owner,
			new NguiUpdateLabelTextWithInt { NguiLabel = new FsmOwnerDefault(), newValue = value, everyFrame = true },
			new NguiUpdateLabelTextWithInt { NguiLabel = new FsmOwnerDefault { GameObject = once.gameObject }, newValue = value });
		// The int is written as its decimal text on entry to both labels.
		Assert.Equal(("5", "5"), (everyFrame.text, once.text));

		value.Value = 42;
		// Only the everyFrame action rewrites its label; the other keeps "5".
		fsm.Update();

		Assert.Equal(("42", "5"), (everyFrame.text, once.text));
	}
}
