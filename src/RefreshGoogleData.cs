/*
 * Downloads each listed worksheet from a web service in turn and saves the response text as a JSON
 * file under the persistent data path, then asks every SheetData to reload its content.
 * RefreshData starts the coroutine, and OnGUI reads the shared index, downloading and errorLog
 * fields to show progress while it runs.
 */
using System.Collections;
using UnityEngine;

public class RefreshGoogleData : MonoBehaviour
{
    WWW www; //This variable stores our link on the internet
    public SheetData[] sheetDatas;

    public string webServiceUrl = "https://script.google.com/macros/s/YOUR_SCRIPT_ID/exec";
    string spreadsheetId = "YOUR_SPREADSHEET_ID";

    string[] workSheetNames = new string[]
    {
        "SceneLevelParameters",
        "ZombieParameters",
        "PlayerLevelParameters",
        "WeaponsParameters",
        "GrenadeParameters",
        "ShieldParameters",
        "PropsParameters",
        "PropsParameters02"
    };

    [Header("Attention!")]
    string password = "passcodehere";

    string errorLog = string.Empty;

    private int index;
    private bool downloading;

    void Start()
    {
        // In release mode the object is destroyed, so data can only be refreshed in other develop
        // modes.
        if(GameSettings.Instance.DevelopMode == DevelopMode.Release)
            Destroy(gameObject);
    }

    public void RefreshData()
    {
        StartCoroutine(DownloadDataAndSaveToLocal());
    }

    IEnumerator DownloadDataAndSaveToLocal()
    {
        downloading = true;
        index = 0;
        foreach (var sheetName in workSheetNames)
        {
            // Incremented before the request, so the label shows 1/8 while the first of the eight
            // sheets downloads.
            index++;
            var connectionString = webServiceUrl + "?ssid=" + spreadsheetId + "&sheet=" + sheetName + "&pass=" + password + "&action=GetData";
            //process real data
            Debug.Log("Connecting to webservice on " + sheetName);

            www = new WWW(connectionString);
            yield return www; //wait the response

            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("WWW failed: " + www.error);
                // Holds only the latest error and is never cleared, so an old message can still
                // show in the next run.
                errorLog = www.error;
            }
            else
            {
                try
                {
                    FileManager.CreateFile(Application.persistentDataPath, sheetName + ".json", www.text);
                }
                catch
                {
                    errorLog = "Data error: something wrong on wring data to file.";
                    Debug.LogError(errorLog);
                }
            }
            www.Dispose();
        }
        // Runs once after the loop even when some sheets failed, since errors are only logged and
        // the loop continues.
        RefreshSheetData();
        downloading = false;
    }

    void RefreshSheetData()
    {
        foreach (var item in sheetDatas)
        {
            item.LoadFileContent();
        }
    }

    void OnGUI()
    {
        if (downloading)
        {
            GUILayout.Label("Downloading... " + index + "/" + workSheetNames.Length);
            GUILayout.Label(errorLog);
        }
    }
}
