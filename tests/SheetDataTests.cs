/*
 * Exercises the sheet loader through the SceneTest helpers: LoadSettings picks the development
 * mode, LoadSheet reads a sheet by name, and the Get*Value calls read one cell by row and column.
 * In Debug a sheet written to persistentDataPath is read instead of the bundled copy; in Release,
 * or when nothing is saved, the bundled sheet is read. Each failed lookup writes one line to
 * Console.Error and returns 0, 0f or an empty string.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Loading a data sheet: a sheet saved in persistentDataPath (Debug) or the bundled one, and its values.
/// </summary>
public class SheetDataTests : SceneTest
{
	/// <summary>
	/// The first object gives each column's type and the second is blank; row 0 in the tests is the
	/// third object, whose GOOGLEFU_ID supplies the row name.
	/// </summary>
	const string SavedSheet = "[{\"Name\": \"string\", \"SurvivalTime\": \"int\", \"Speed\": \"float\"}, {\"Name\": \"\", \"SurvivalTime\": \"\", \"Speed\": \"\"},"
		+ " {\"GOOGLEFU_ID\": \"LEVEL_X\", \"Name\": \"Arena\", \"SurvivalTime\": 45, \"Speed\": 2.5}]";

	[Fact]
	public void DebugBuildReadsTheSheetSavedInPersistentDataPath()
	{
		FileManager.CreateFile(Application.persistentDataPath, "SceneLevelParameters.json", SavedSheet);
		LoadSettings(DevelopMode.Debug);

		SheetData sheet = LoadSheet("SceneLevelParameters");

		Assert.Equal("LEVEL_X", sheet.GetRowName(0));
		Assert.Equal("Arena", sheet.GetStringValue(0, "Name"));
		Assert.Equal(45, sheet.GetIntValue(0, "SurvivalTime"));
		Assert.Equal(2.5f, sheet.GetFloatValue(0, "Speed"));
	}

	[Fact]
	public void ReadsTheBundledSheetInReleaseOrWhenNoneIsSaved()
	{
		GameSettings settings = LoadSettings(DevelopMode.Debug);
		Assert.Equal("LEVEL_00", LoadSheet("SceneLevelParameters").GetRowName(0));

		FileManager.CreateFile(Application.persistentDataPath, "SceneLevelParameters.json", SavedSheet);
		// Changing the mode on the settings already loaded is enough: the next LoadSheet ignores
		// the saved file.
		settings.DevelopMode = DevelopMode.Release;
		SheetData sheet = LoadSheet("SceneLevelParameters");
		Assert.Equal("LEVEL_00", sheet.GetRowName(0));
		Assert.Equal(60, sheet.GetIntValue(0, "SurvivalTime"));
	}

	[Fact]
	public void WrongTypeUnknownColumnOrRowPastTheEndLogsAndReturnsZeroOrEmpty()
	{
		LoadSettings(DevelopMode.Release);
		SheetData sheet = LoadSheet("SceneLevelParameters");
		// Errors are captured by swapping Console.Error and restored in finally, so a failing
		// assert does not leave later tests writing into this StringWriter.
		TextWriter stderr = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		try
		{
			// Row 4 is read with no error line, while every row-5 call below fails, so the bundled
			// sheet has five rows.
			Assert.Equal("LEVEL_04", sheet.GetRowName(4));
			Assert.Equal(0, sheet.GetIntValue(0, "Name"));
			Assert.Equal(0f, sheet.GetFloatValue(0, "Reward"));
			Assert.Equal("", sheet.GetStringValue(0, "SurvivalTime"));
			Assert.Equal(0, sheet.GetIntValue(0, "Speed"));
			Assert.Equal(0, sheet.GetIntValue(5, "SurvivalTime"));
			Assert.Equal(0f, sheet.GetFloatValue(5, "TimeBetweenWaves"));
			Assert.Equal("", sheet.GetStringValue(5, "Name"));
			Assert.Equal("", sheet.GetRowName(5));
		}
		finally
		{
			Console.SetError(stderr);
		}

		// One line per failed call, in call order: Reward is a column that is not float, Speed is
		// not a column of the bundled sheet at all, and the row-name lookup reports its column as
		// GOOGLEFU_ID. RemoveEmptyEntries drops the empty piece after the final newline.
		Assert.Equal(new[]
		{
			"Name in SceneLevelParameters.json file is not int type!",
			"Reward in SceneLevelParameters.json file is not float type!",
			"SurvivalTime in SceneLevelParameters.json file is not string type!",
			"No such Speed in SceneLevelParameters.json file!",
			"Index is larger than SurvivalTime array length in SceneLevelParameters.json file!",
			"Index is larger than TimeBetweenWaves array length in SceneLevelParameters.json file!",
			"Index is larger than Name array length in SceneLevelParameters.json file!",
			"Index is larger than GOOGLEFU_ID array length in SceneLevelParameters.json file!"
		}, errors.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}
