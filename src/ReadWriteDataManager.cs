/*
 * Restores and stores a session by moving data between the scene managers and SaveManager. Start
 * finds GameManager, SoundManager, CoinManager, ScoreManager and PrizeManager, and
 * LoadFromUserData and SaveToUserData rely on those references. When a PlayerPrefs.txt file
 * exists, loading reads values through MyPlayerPrefs and then deletes that file; otherwise the
 * JSON save is read, time away adds coins, and saved coins are rebuilt in the scene.
 */
using UnityEngine;


public class ReadWriteDataManager : MonoBehaviour
{
    private GameManager gameManager;
    private SoundManager soundManager;
    private CoinManager coinManager;
    private SaveManager saveManager;
    private ScoreManager scoreManager;
    private PrizeManager prizeManager;

    // Use this for initialization
    void Start()
    {

        // set references

        gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
        if (gameManager == null) { Debug.LogError("GameManager is not found!"); }

        soundManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;
        if (soundManager == null) { Debug.LogError("SoundManager is not found!"); }

        coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
        if (coinManager == null) { Debug.LogError("CoinManager is not found!"); }

        // SaveManager is a plain class, so it is created with new rather than found in the scene.
        if (saveManager == null) { saveManager = new SaveManager(); }

        scoreManager = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
        if (scoreManager == null) { Debug.LogError("ScoreManager is not found!"); }

        prizeManager = FindObjectOfType(typeof(PrizeManager)) as PrizeManager;
        if (prizeManager == null) { Debug.LogError("PrizeManager is not found!"); }

        DontDestroyOnLoad(this);
    }

    public void SaveToUserData()
    {
        if (saveManager != null)
        {
            // Writes whatever the three managers hold at this moment, using the references set in
            // Start.
            saveManager.SaveData(gameManager, scoreManager.GetScoreData(), prizeManager.GetPrizeCollection());
        }
    }

    public bool LoadFromUserData()
    {
        if (saveManager == null) { saveManager = new SaveManager(); }

        bool ret = false;

        if (saveManager != null)
        {
            // When the PlayerPrefs.txt file exists its data is loaded instead of the JSON save,
            // and the load counts as successful even if that data turns out empty.
            if (saveManager.Convert() == true)
            {
                ret = true;
                LoadFromPlayerPrefs();
            }
            else
            {


                // A missing JSON file gives null, leaving the scene untouched and the method
                // returning false.
                UserData1 userData = saveManager.LoadData();

                if (userData != null)
                {
                    ret = true;

                    gameManager.Mute = userData.Mute;

                    gameManager.SetPauseTime(userData.PauseTime);

                    ScoreData curScoreData = new ScoreData();

                    curScoreData.Level = userData.Level;
                    // The stored coin count is a string; AddCoinsFromTime may raise it for the
                    // time since LastExitTime.
                    curScoreData.CoinsCount = AddCoinsFromTime(userData.CoinsCount, userData.LastExitTime);
                    curScoreData.Score = userData.Score;
                    scoreManager.SetScoreLoadData(curScoreData);

                    if (userData.Coins.Count > 0)
                    {
                        for (int j = 0; j < userData.Coins.Count; j++)
                        {
                            CoinData curCoin = userData.Coins[j];
                            Vector3 p = new Vector3(curCoin.PositionX, curCoin.PositionY, curCoin.PositionZ);
                            Quaternion r = new Quaternion(curCoin.RotationX, curCoin.RotationY, curCoin.RotationZ, curCoin.RotationW);

                            // Each saved coin is recreated at its stored pose; coins CreateCoin
                            // returns null for are skipped.
                            CoinBase coin = coinManager.CreateCoin(curCoin.CoinType, curCoin.PrizeType, curCoin.PrizeSubType, p, r);

                            if (coin != null)
                            {
                                // Restored coins get soundIsPlay set, particles off and
                                // EnableGiantProcessed(true) before going to GameManager, the same
                                // steps as the MyPlayerPrefs path.
                                coin.soundIsPlay = true;
                                coin.EnableParticle(false);
                                coin.EnableGiantProcessed(true);
                                gameManager.AddCon(coin);
                            }
                        }
                    }

                    // The deserialized object becomes the shared prize tally directly.
                    prizeManager.SetPrizeCollection(userData.PrizeCollection);

                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Refills coins for time away only when fewer than 40 are stored, and never beyond 40.
    /// Example: 30 coins and 3,600 seconds away add 12, giving 42, which is cut to 40; a count of
    /// 40 or more is returned unchanged. Both strings must parse, the time in the current culture
    /// as SaveTime writes it.
    /// </summary>
    string AddCoinsFromTime(string _count, string time)
    {
        string _ret = _count;

        int start = System.Convert.ToInt32(_count);

        if (start < 40)
        {

            System.DateTime _tmpLastExit = System.Convert.ToDateTime(time);

            System.DateTime curTime = System.DateTime.Now;

            int curPasseeds = (int)(curTime - _tmpLastExit).TotalSeconds;

            // One coin per full 300 seconds away, e.g. 1000 seconds adds 3 coins; a clock set back
            // adds none.
            int add = System.Math.Max(curPasseeds, 0) / 300;

            int _retValue = start + add;

            if (_retValue > 40)
            {
                _retValue = 40;
            }

            _ret = _retValue.ToString();
        }

        return _ret;
    }

    /// <summary>
    /// Reads values through MyPlayerPrefs: mute, the score fields, then coin_count coins under keys
    /// coin0_..., coin1_..., and forty prize counts under keys prize{type}_{subtype}. Missing coin
    /// type keys read as 0.
    /// </summary>
    void LoadFromPlayerPrefs()
    {
        Debug.Log("+++++Loading global player prefs++++");

        // load mute
        gameManager.Mute = MyPlayerPrefs.GetBool("mute");

        // get coins count
        int coinCount = MyPlayerPrefs.GetInt("coin_count");

        // A zero coin count is treated as no old save: nothing else is loaded, and the old file is
        // deleted so that later starts read the JSON save.
        if (coinCount == 0)
        {
            Debug.Log("Coin count is not saved.");
            saveManager.DeleteData();
            return;
        }

        ScoreData curScoreData = new ScoreData();

        // The score values are read as ints and turned into the strings ScoreData holds.
        curScoreData.Level = MyPlayerPrefs.GetInt("level").ToString();
        curScoreData.CoinsCount = MyPlayerPrefs.GetInt("available_coins").ToString();
        curScoreData.Score = MyPlayerPrefs.GetInt("score").ToString();
        scoreManager.SetScoreLoadData(curScoreData);

        // load coins
        int i = 0;

        for (i = 0; i < coinCount; i++)
        {
            Vector3 p;
            Quaternion r;
            int cointype, prizetype, prizesubtype;

            string coinName = "coin" + i.ToString();
            string attrName;
            attrName = coinName + "_cointype"; cointype = MyPlayerPrefs.GetInt(attrName, 0);
            attrName = coinName + "_prizetype"; prizetype = MyPlayerPrefs.GetInt(attrName, 0);
            attrName = coinName + "_prizesubtype"; prizesubtype = MyPlayerPrefs.GetInt(attrName, 0);
            attrName = coinName + "_posx"; p.x = MyPlayerPrefs.GetFloat(attrName);
            attrName = coinName + "_posy"; p.y = MyPlayerPrefs.GetFloat(attrName);
            attrName = coinName + "_posz"; p.z = MyPlayerPrefs.GetFloat(attrName);
            attrName = coinName + "_rotx"; r.x = MyPlayerPrefs.GetFloat(attrName);
            attrName = coinName + "_roty"; r.y = MyPlayerPrefs.GetFloat(attrName);
            attrName = coinName + "_rotz"; r.z = MyPlayerPrefs.GetFloat(attrName);
            attrName = coinName + "_rotw"; r.w = MyPlayerPrefs.GetFloat(attrName);

            CoinBase coin = coinManager.CreateCoin(cointype, prizetype, prizesubtype, p, r);
            if (coin != null)
            {
                coin.soundIsPlay = true;
                coin.EnableParticle(false);
                coin.EnableGiantProcessed(true);
                gameManager.AddCon(coin);
            }
        }

        int prizeTypeCount = 0;
        int prizeSubTypeCount = 0;
        

        string prizeTypeItem = string.Empty;

        // A new list already holds ten entries, so indexes 0–9 can be written directly.
        PrizeRootTypeList _tmpCollect = new PrizeRootTypeList();
        
        for (prizeTypeCount = 0; prizeTypeCount < 10; prizeTypeCount++)
        {
            {
				for (prizeSubTypeCount = 0; prizeSubTypeCount < 4; prizeSubTypeCount++)
				{

                    prizeTypeItem = "prize" + prizeTypeCount.ToString() + "_" + prizeSubTypeCount.ToString();

                    switch (prizeSubTypeCount)
                    {
                        case 0:
                            _tmpCollect.SubTypeList[prizeTypeCount].SubType1List = MyPlayerPrefs.GetInt(prizeTypeItem);
                                break;
                        case 1:
                            _tmpCollect.SubTypeList[prizeTypeCount].SubType2List = MyPlayerPrefs.GetInt(prizeTypeItem);
                                break;
                            case 2:
                            _tmpCollect.SubTypeList[prizeTypeCount].SubType3List = MyPlayerPrefs.GetInt(prizeTypeItem);
                                break;
                            case 3:
                            _tmpCollect.SubTypeList[prizeTypeCount].SubType4List = MyPlayerPrefs.GetInt(prizeTypeItem);

                                break;
                    }
                    // Each count is read a second time only for the log.
                    Debug.Log(prizeTypeItem + ": " +   MyPlayerPrefs.GetInt(prizeTypeItem));
                }

            }
        }

        prizeManager.SetPrizeCollection(_tmpCollect);

        // Deleting the file makes Convert return false next time, so later loads use the JSON
        // save.
        if (saveManager != null)
        {
            saveManager.DeleteData();
        }
    }

}
