using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace GoogleFu
{
	/// <summary>
	/// Shared base of the GoogleFu tables. Awake fills Rows and rowNames (same order) from
	/// Resources/Data/(table class name).json, read as SheetData reads it: elements 0 and 1 are
	/// header rows, every later element is a row with its GOOGLEFU_ID. A row field _xyz takes the
	/// column whose name without '_' is xyz, ignoring case.
	/// </summary>
	public class GoogleFuTable<TRow> : MonoBehaviour where TRow : class, new() {
		public List<TRow> Rows = new List<TRow>();
		public List<string> rowNames = new List<string>();

		void Awake(){
			string tableName = GetType().Name;
			TextAsset jsonFileText = Resources.Load ("Data/" + tableName) as TextAsset;
			JsonData[] allDatas = JsonMapper.ToObject<JsonData[]> (jsonFileText.text);
			FieldInfo[] fields = typeof(TRow).GetFields ();
			for (int i = 2; i < allDatas.Length; i++) {
				TRow row = new TRow ();
				foreach (FieldInfo field in fields) {
					JsonData value = allDatas [i] [FindColumn (allDatas [i], field.Name)];
					// ToJson writes numbers with the invariant culture.
					string text = value.IsString ? value.ToString () : value.ToJson ();
					if (field.FieldType == typeof(int)) {
						field.SetValue (row, int.Parse (text, CultureInfo.InvariantCulture));
					} else if (field.FieldType == typeof(float)) {
						field.SetValue (row, float.Parse (text, CultureInfo.InvariantCulture));
					} else {
						field.SetValue (row, text);
					}
				}
				Rows.Add (row);
				rowNames.Add (allDatas [i] ["GOOGLEFU_ID"].ToString ());
			}
		}

		static string FindColumn(JsonData data, string fieldName){
			foreach (string key in data.Keys) {
				if (string.Equals (key.Replace ("_", ""), fieldName.Replace ("_", ""), System.StringComparison.OrdinalIgnoreCase)) {
					return key;
				}
			}
			return null;
		}

		/// <summary>The row of that GOOGLEFU_ID, or null when there is none.</summary>
		public TRow GetRow(string name){
			int index = rowNames.IndexOf (name);
			return index < 0 ? null : Rows [index];
		}
	}
}
