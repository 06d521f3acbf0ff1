/*
 * Reads and writes the player's save as pretty-printed JSON at persistentDataPath/PlayerData.txt
 * using JsonFx, and checks for and deletes a separate PlayerPrefs.txt file there. SaveData builds
 * a UserData1 from GameManager, ScoreData and the prize tally, stamps the current local time and
 * overwrites the file; LoadData deserializes it back or returns null when no file exists.
 */
using UnityEngine;
using System.IO;
using JsonFx.Json;
using System.Collections.Generic;

public class SaveManager
{

    private static SaveManager _saveManager = null;
    private GameManager gameManager;
    private CoinManager coinManager;

    /// <summary>
    /// Lazily created shared instance; ReadWriteDataManager creates its own with new instead.
    /// </summary>
    public static SaveManager saveManager
    {
        get
        {
            if (_saveManager == null)
            {
                _saveManager = new SaveManager();
            }
            return _saveManager;
        }
    }

    //save coins to disk
    public void SaveData(GameManager manager, ScoreData scoreData, PrizeRootTypeList prizeList)
    {
        CteateData(manager, scoreData, prizeList);
    }
    //load coins from disk
    public UserData1 LoadData()
    {
        UserData1 userdData = null;

        if (File.Exists(savePath))
        {
            using (StreamReader sr = new StreamReader(savePath))
            {
                string strData = sr.ReadToEnd();
                userdData = JsonReader.Deserialize<UserData1>(strData);
            }
        }
        return userdData;

    }
    // specify savePath 
    private static string savePath
    {
        get
        {
            return Application.persistentDataPath + "/PlayerData.txt";
        }
    }

    /// <summary>
    /// True until the first save has been written, whatever the PlayerPrefs.txt file holds.
    /// </summary>
    public bool FirstPlay()
    {
        return !File.Exists(savePath);

    }

    private void CteateData(GameManager manager, ScoreData scoreData, PrizeRootTypeList prizeList)
    {

        UserData1 userData = new UserData1();

        userData.Mute = manager.Mute;
        userData.PauseTime = manager.GetPauseTime();

        userData.Level = scoreData.Level;
        userData.LastExitTime = SaveTime();
        userData.CoinsCount = scoreData.CoinsCount;
        userData.Score = scoreData.Score;

        // A null tally leaves PrizeCollection null in the save.
        if (prizeList != null)
        {
            userData.PrizeCollection = prizeList;
        }

        // Every coin in CoinsList is saved, prizes included, with its type ids cast from their
        // enums and its current world position and rotation; CoinName is just its list index.
        if (manager.CoinsList.Count > 0)
        {
            for (int n = 0; n < manager.CoinsList.Count; n++)
            {
                CoinData coinData = new CoinData();

                coinData.CoinName = "Coin " + n.ToString();
                coinData.CoinType = (int)manager.CoinsList[n].cointType;
                coinData.PrizeType = (int)manager.CoinsList[n].prizeType;
                coinData.PrizeSubType = (int)manager.CoinsList[n].prizeSubType;
                Vector3 p = manager.CoinsList[n].transform.position;
                coinData.PositionX = p.x;
                coinData.PositionY = p.y;
                coinData.PositionZ = p.z;
                Quaternion r = manager.CoinsList[n].transform.rotation;
                coinData.RotationX = r.x;
                coinData.RotationY = r.y;
                coinData.RotationZ = r.z;
                coinData.RotationW = r.w;

                if (coinData != null)
                {
                    userData.Coins.Add(coinData);
                }
            }
        }

        if (userData != null)
        {
            JsonWriterSettings setting = new JsonWriterSettings();
            setting.PrettyPrint = true;
            JsonDataWriter writer = new JsonDataWriter(setting);

            System.IO.StringWriter str = new System.IO.StringWriter();

            writer.Serialize(str, userData);
            string json = str.ToString();
            // File.CreateText truncates any existing file, so each save replaces the previous one
            // entirely.
            using (StreamWriter oFile = File.CreateText(savePath))
            {
                oFile.Write(json);
            }
        }
    }

    //Old Version of save and load coins data

    // convert : path

    private static string convetPath
    {
        get
        {
            return Application.persistentDataPath + "/PlayerPrefs.txt";
        }
    }

    /// <summary>
    /// True while the PlayerPrefs.txt file exists; ReadWriteDataManager then loads through
    /// MyPlayerPrefs instead of the JSON file.
    /// </summary>
    public bool Convert()
    {
        return File.Exists(convetPath);
    }

    public void DeleteData()
    {
        if (File.Exists(convetPath))
        {
            File.Delete(convetPath);
        }
    }

    /// <summary>
    /// Local time in the current culture's default format; AddCoinsFromTime parses it back with the
    /// same culture.
    /// </summary>
    private string SaveTime()
    {
        return System.DateTime.Now.ToString();
    }
}



/// <summary>
/// JSON shape of the save: level, coin count and score are kept as strings, and LastExitTime holds
/// the SaveTime string.
/// </summary>
[System.Serializable]
public class UserData1
{
    public bool Mute;
    public float PauseTime;
    public string Level;
    public string CoinsCount;
    public string Score;
    public PrizeRootTypeList PrizeCollection;
    
    public string LastExitTime;

    public bool Notification;
    public bool IsFirstPlay=true;


    public List<CoinData> Coins = new List<CoinData>();
}

/// <summary>
/// One coin's type ids and pose; loading rebuilds the Vector3 and the Quaternion from these
/// components in x, y, z, w order.
/// </summary>
[System.Serializable]
public class CoinData
{
    public string CoinName;
    public int CoinType;
    public int PrizeType;
    public int PrizeSubType;
    public float PositionX;
    public float PositionY;
    public float PositionZ;
    public float RotationX;
    public float RotationY;
    public float RotationZ;
    public float RotationW;
}
