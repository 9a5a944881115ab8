/*
 * Loads a named JSON sheet into an array of rows and serves typed cell lookups from it.
 * LoadFileContent must run before TotalCount or any getter, since they all read allDatas. Row 0
 * maps each key to a type name that the getters check, and caller indices are shifted by two, so
 * index 0 reads the third row. Each getter logs an error and returns a default (0 or an empty
 * string) when the row, key or type check fails.
 */
using UnityEngine;
using LitJson;
using System.IO;

public class SheetData : MonoBehaviour {
	public string workSheetName= "";

	string fileContent;
	public int TotalCount{
		get{ 
			// The first two rows are not counted, so a 5-element array gives 3.
			return allDatas.Length - 2;
		}
	}
	JsonData[] allDatas;
	TextAsset jsonFileText = null; 

	void Awake(){
		
	}

	public void LoadFileContent(){
		
		// In Debug mode a copy in persistentDataPath takes precedence over the bundled Resources
		// asset at Data/<name>.
		if (GameSettings.Instance.DevelopMode == DevelopMode.Debug) {

			FileInfo myFile = new FileInfo (Application.persistentDataPath + "//" +workSheetName  + ".json");
			if (myFile.Exists) {
				fileContent = FileManager.LoadFile (Application.persistentDataPath  , workSheetName + ".json");
				print ("Loaded " + Application.persistentDataPath + " Path " + workSheetName + ".json file!");
			} else {
				
				jsonFileText = Resources.Load ("Data/" + workSheetName) as TextAsset;
				fileContent = jsonFileText.text;
				print ("Loaded Resource Path " +workSheetName+ ".json file!");	
			}
		}
		if (GameSettings.Instance.DevelopMode == DevelopMode.Release) {
			jsonFileText = Resources.Load ("Data/" +workSheetName ) as TextAsset;
			fileContent = jsonFileText.text;
			print ("Loaded Resource Path " +workSheetName+ ".json file!");
		}


		// If neither mode branch ran, fileContent keeps its previous value.
		if (fileContent != null) {
			allDatas = JsonMapper.ToObject<JsonData[]> (fileContent);
		}
	}

	public int GetIntValue(int  index,string key){

		// Index 0 becomes 2, the first counted row; the check below compares the shifted index
		// with the full array length.
		index += 2;

		if (index < allDatas.Length) {
			if (allDatas [index].Keys.Contains (key)) {
				// The expected type comes from row 0 for this key, so a cell whose header says
				// float is rejected here even if its text parses as an int.
				if (allDatas [0] [key].ToString () == "int") {
					return int.Parse (allDatas [index] [key].ToString ()); 
				} else {
					Debug.LogError (key+" in " +workSheetName + ".json file is not int type!");
				}

			} else {

				Debug.LogError ("No such " + key + " in "+workSheetName + ".json file!");
			}
		} else {
			Debug.LogError ("Index is larger than "+key+" array length in "+workSheetName + ".json file!");
		}

		return 0;

	}

	public float GetFloatValue(int  index,string key){
		
		index += 2;
		
		if (index < allDatas.Length) {
			if (allDatas [index].Keys.Contains (key)) {
				if (allDatas [0] [key].ToString () == "float") {
					return float.Parse (allDatas [index] [key].ToString ()); 
				} else {
					Debug.LogError (key+" in " +workSheetName + ".json file is not float type!");
				}
				
			} else {
				
				Debug.LogError ("No such " + key + " in "+workSheetName + ".json file!");
			}
		} else {
			Debug.LogError ("Index is larger than "+key+" array length in "+workSheetName + ".json file!");
		}
		
		return 0;

	}

	public string GetStringValue(int  index,string key){
		
		index += 2;
		
		if (index < allDatas.Length) {
			if (allDatas [index].Keys.Contains (key)) {
				if (allDatas [0] [key].ToString () == "string") {
					return allDatas [index] [key].ToString (); 
				} else {
					Debug.LogError (key+" in " +workSheetName + ".json file is not string type!");
				}
				
			} else {
				
				Debug.LogError ("No such " + key + " in "+workSheetName + ".json file!");
			}
		} else {
			Debug.LogError ("Index is larger than "+key+" array length in "+workSheetName + ".json file!");
		}
		
		return string.Empty;
		
	}
	public string GetRowName(int  index){
		
		index += 2;
		
		if (index < allDatas.Length) {
			// Reads the GOOGLEFU_ID column with no key or type check.
			return  allDatas [index] ["GOOGLEFU_ID"].ToString (); 
		} else {
			Debug.LogError ("Index is larger than GOOGLEFU_ID array length in "+workSheetName + ".json file!");
		}
		
		return string.Empty;
		
	}

}
