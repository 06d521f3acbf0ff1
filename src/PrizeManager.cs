/*
 * Spawns prize coins from forty prefab slots and keeps a count of collected prizes per type and
 * subtype, which opens a bonus wheel and pays coins when a prize is sold. A prize is picked as
 * type 1–10 and subtype 1–4, turned into a field name such as Prize3_2 and read by reflection; the
 * spawned coin is parented here and passed to GameManager.AddCon. Collected prizes raise capped
 * counters in the static PrizeRootTypeList, which saved data can replace through
 * SetPrizeCollection. Five seconds after Start, the first-subtype counts adjust GameManager spawn
 * values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class PrizeManager : MonoBehaviour
{
    public Transform PrizeGeneratePoint;
    public static PrizeManager instance;

    /// <summary>
    /// Prefab slots found by name in GenerateTypePrize: the pattern Prize{type}_{subtype} with type
    /// 1–10 and subtype 1–4 must match these field names exactly, and each field must stay public
    /// for GetField to see it.
    /// </summary>
    public GameObject Prize1_1;
    public GameObject Prize1_2;
    public GameObject Prize1_3;
    public GameObject Prize1_4;
    public GameObject Prize2_1;
    public GameObject Prize2_2;
    public GameObject Prize2_3;
    public GameObject Prize2_4;
    public GameObject Prize3_1;
    public GameObject Prize3_2;
    public GameObject Prize3_3;
    public GameObject Prize3_4;
    public GameObject Prize4_1;
    public GameObject Prize4_2;
    public GameObject Prize4_3;
    public GameObject Prize4_4;
    public GameObject Prize5_1;
    public GameObject Prize5_2;
    public GameObject Prize5_3;
    public GameObject Prize5_4;
    public GameObject Prize6_1;
    public GameObject Prize6_2;
    public GameObject Prize6_3;
    public GameObject Prize6_4;
    public GameObject Prize7_1;
    public GameObject Prize7_2;
    public GameObject Prize7_3;
    public GameObject Prize7_4;
    public GameObject Prize8_1;
    public GameObject Prize8_2;
    public GameObject Prize8_3;
    public GameObject Prize8_4;
    public GameObject Prize9_1;
    public GameObject Prize9_2;
    public GameObject Prize9_3;
    public GameObject Prize9_4;
    public GameObject Prize10_1;
    public GameObject Prize10_2;
    public GameObject Prize10_3;
    public GameObject Prize10_4;

    private GameManager gameManager;
    private CoinManager coinManager;

    private float lastTimeGenerate = 0;

    /// <summary>
    /// Static, so the tally is shared by every PrizeManager and outlives scene loads; Awake creates
    /// it only when none exists, so a collection set earlier is kept.
    /// </summary>
    private static PrizeRootTypeList prizeList;

    public PrizeCollectView CollectView;

    public GameObject SpinWeel;

    // Use this for initialization
    void Awake()
    {
        instance = this;

        gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
        if (gameManager == null) { Debug.LogError("GameManager is not found!"); }

        coinManager = FindObjectOfType(typeof(CoinManager)) as CoinManager;
        if (coinManager == null) { Debug.LogError("CoinManager  is not found!"); }

        if (PrizeGeneratePoint == null) { Debug.LogError("PrizeGeneratePoint is not assigned!"); }

        if (CollectView == null) { Debug.LogError("PrizeCollectView is not assigned!"); }

        if (prizeList == null)
        {
            prizeList = new PrizeRootTypeList();
        }

        DontDestroyOnLoad(this);
    }

    IEnumerator Start()
    {
        // The tally is read five seconds after Start, so a collection set through
        // SetPrizeCollection before then is the one applied.
        yield return new WaitForSeconds(5);

        RefrashPrizeParameter();
    }

    int PrizeCount()
    {
        int count = 0;
        foreach (CoinBase c in gameManager.CoinsList)
        {
            if (c.cointType == CoinBase.CoinType.CoinPrize)
            {
                count++;
            }
        }

        return count;

    }

    public void GenerateLevelUpPrize()
    {
        // Integer Random.Range excludes its upper bound, so type is 1–10 and subtype 1–4, matching
        // the forty prefab fields.
        int prizeType = Random.Range(1, 11);
        int prizeSubType = Random.Range(1, 5);

        GenerateTypePrize(prizeType, prizeSubType, PrizeGeneratePoint.position, PrizeGeneratePoint.rotation);

    }

    

    public void GenerateTypePrize(int i_prizetype, int i_subtype, Vector3 pos, Quaternion rot)
    {
        string prizeName = "Prize" + i_prizetype + "_" + i_subtype;
        // Looks the prefab up by field name, e.g. type 3 and subtype 2 give Prize3_2; an
        // unassigned slot yields null and nothing is spawned. Callers must keep type in 1–10 and
        // subtype in 1–4, since a name with no such field leaves GetField returning null.
        GameObject curPrize = GetType().GetField(prizeName).GetValue(this) as GameObject;
        if (curPrize != null)
        {
            GameObject prize = (GameObject)Instantiate(curPrize, pos, rot);
            prize.transform.parent = this.transform;

            CoinBase curcoin = prize.GetComponent<CoinBase>();

            gameManager.AddCon(curcoin);


           
            

            if (SoundManager.instance)
          {
              SoundManager.instance.PlayPointSound(SoundManager.SoundType.Sound_PrizeGenerated, curcoin.transform.position);
         }
        }
    }

    public void GenerateRandomPrize()
    {
        // Spawns only when fewer than MaxPrizeCount prizes are in CoinsList and
        // GenerateTimeInteral seconds have passed; the timer resets even when the roll below skips
        // the spawn. Example: with BorderCreatePrize 0.8, about one passing attempt in five
        // creates a prize.
        if (PrizeCount() < gameManager.settings.MaxPrizeCount
            && Time.time > lastTimeGenerate + gameManager.settings.GenerateTimeInteral)
        {
            lastTimeGenerate = Time.time;

            int prizeType = Random.Range(1, 11);
            int prizeSubType = Random.Range(1, 5);


            float dec  = Random.Range(0, 1.0f);

            if (dec > gameManager.randomizer.BorderCreatePrize)
            {
                GenerateTypePrize(prizeType, prizeSubType, PrizeGeneratePoint.position, PrizeGeneratePoint.rotation);
            }
        }
    }

    int GetSubTypeCount( int type, int subType)
    {
        return 0;


    }

    /// <summary>
    /// Shows the collect view only when it is hidden, passing the prize type shifted to 1-based,
    /// then records the prize whether or not the view was shown.
    /// </summary>
    public void AddPrizeToList(CoinBase coin)
    {
        if (!CollectView.transform.gameObject.activeSelf)
        { 
            CollectView.transform.gameObject.SetActive(true);
            CollectView.VievPrizeTexture( (int)coin.prizeType + 1, coin.transform.gameObject);
        }

        AddPrize(coin);
    }

    /// <summary>
    /// prizeType and prizeSubType are 0-based here, indexing SubTypeList 0–9 and the four counters
    /// 0–3. Each counter stops at 7: a prize beyond that is not counted and cannot open the wheel.
    /// After a counted prize the wheel opens when the grand total is a multiple of four, e.g. at
    /// totals 4, 8 and 12.
    /// </summary>
    void AddPrize(CoinBase coin)
    {
        int _type = (int)coin.prizeType;
        int _subType = (int)coin.prizeSubType;

        switch (_subType)
        {
            case 0:
                if (prizeList.SubTypeList[_type].SubType1List < 7)
                {
                    Debug.LogError(_type + " : " + _subType);
                    prizeList.SubTypeList[_type].SubType1List++;
                    if (GetListPrizeCount() % 4 == 0)
                    {
                        RoulettePlay();
                    }
                }

                break;
            case 1:
                if (prizeList.SubTypeList[_type].SubType2List < 7)
                {
                    prizeList.SubTypeList[_type].SubType2List++;
                    if (GetListPrizeCount() % 4 == 0)
                    {
                        RoulettePlay();
                    }
                }
                break;
            case 2:
                if (prizeList.SubTypeList[_type].SubType3List < 7)
                {
                    prizeList.SubTypeList[_type].SubType3List++;
                    if (GetListPrizeCount() % 4 == 0)
                    {
                        RoulettePlay();
                    }
                }
                break;
            case 3:
                if (prizeList.SubTypeList[_type].SubType4List < 7)
                {
                    prizeList.SubTypeList[_type].SubType4List++;
                    if (GetListPrizeCount() % 4 == 0)
                    {
                        RoulettePlay();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Lowers the matching counter and pays out only when it was above zero, so selling from an
    /// empty slot changes nothing; subtypes outside 0–3 are ignored.
    /// </summary>
    void RemovePrize(int type, int subtype)
    {

        switch (subtype)
        {
            case 0:
                if (prizeList.SubTypeList[type].SubType1List > 0)
                {
                    prizeList.SubTypeList[type].SubType1List--;
                    AddCoinsCount(type);
                }
                break;
            case 1:
                if (prizeList.SubTypeList[type].SubType2List > 0)
                {
                    prizeList.SubTypeList[type].SubType2List--;
                    AddCoinsCount(type);
                }
                break;
            case 2:
                if (prizeList.SubTypeList[type].SubType3List > 0)
                {
                    prizeList.SubTypeList[type].SubType3List--;
                    AddCoinsCount(type);
                }
                break;
            case 3:
                if (prizeList.SubTypeList[type].SubType4List > 0)
                {
                    prizeList.SubTypeList[type].SubType4List--;
                    AddCoinsCount(type);
                }
                break;
        }
    }

    /// <summary>
    /// The amount passed to SetPartyCoinsCount rises from 10 for type 0 to 15 for type 5, then
    /// falls back to 11 for type 9; other types, or a missing ScoreManager, pay nothing.
    /// </summary>
    void AddCoinsCount(int type)
    {

        if (ScoreManager.instance)
        {
            switch (type)
            {
                case 0:
                    ScoreManager.instance.SetPartyCoinsCount(10);
                    break;
                case 1:
                    ScoreManager.instance.SetPartyCoinsCount(11);
                    break;
                case 2:
                    ScoreManager.instance.SetPartyCoinsCount(12);
                    break;
                case 3:
                    ScoreManager.instance.SetPartyCoinsCount(13);
                    break;
                case 4:
                    ScoreManager.instance.SetPartyCoinsCount(14);
                    break;
                case 5:
                    ScoreManager.instance.SetPartyCoinsCount(15);
                    break;
                case 6:
                    ScoreManager.instance.SetPartyCoinsCount(14);
                    break;
                case 7:
                    ScoreManager.instance.SetPartyCoinsCount(13);
                    break;
                case 8:
                    ScoreManager.instance.SetPartyCoinsCount(12);
                    break;
                case 9:
                    ScoreManager.instance.SetPartyCoinsCount(11);
                    break;
            }
        }
    }

    public void showBonus()
    {
        RoulettePlay();
    }

    void RoulettePlay()
    {
        // The wheel appears 1.5 seconds later through a string-named Invoke, so ViewWeel must keep
        // its name.
        Invoke("ViewWeel", 1.5f);
    }

    void ViewWeel()
    {
        if (SpinWeel)
        {
            SpinWeel.transform.gameObject.SetActive(true);
        }

        if (SpinWeelManager.instance)
        {
            SpinWeelManager.instance.InitWeelMode();
        }
    }

    /// <summary>
    /// Sums all four counters across every type; with each counter capped at 7 the total runs from
    /// 0 to 280.
    /// </summary>
    int GetListPrizeCount()
    {
        int count=0;

        if (prizeList != null && prizeList.SubTypeList.Count > 0)
        {


            foreach (PrizeSubTypelist _sublist in prizeList.SubTypeList)
            {
                count += _sublist.SubType1List;
                count += _sublist.SubType2List;
                count += _sublist.SubType3List;
                count += _sublist.SubType4List;
            }
        }

        return count;
    }

    /// <summary>
    /// The given object itself becomes the shared tally, so later changes here also show in the
    /// caller's instance.
    /// </summary>
    public void SetPrizeCollection( PrizeRootTypeList sourceList)
    {
        prizeList = sourceList;
    }

    public PrizeRootTypeList GetPrizeCollection()
    {
        return prizeList;
    }

    /// <summary>
    /// After removing, the prize panel is rebuilt and the same type and subtype re-selected so it
    /// shows the new count.
    /// </summary>
    public void SellPrize(int type, int subtype)
    {
        RemovePrize(type,subtype);

        if (InitPrizePanelData.instance)
        {
            InitPrizePanelData.instance.Init();
            InitPrizePanelData.instance.IdentSelectedPrize(type, subtype, null);
        }
    }

    /// <summary>
    /// Uses only the first-subtype count of types 0, 8 and 9. Example: counts 3, 2 and 1 make
    /// gen_max_time 30 − 6 = 24, lower GenerateTimeInteral by 4 and make gen_max_coins 40 + 10 =
    /// 50.
    /// </summary>
    void RefrashPrizeParameter()
    {
        int j = 0;
        int value = 0;

        for (j = 0; j < 10; j++)
        {
            value = GetPrizeCollection().SubTypeList[j].SubType1List;

            switch (j)
            {
                case 0:
                    GameManager.instance.gen_max_time = 30 - value * 2;
                    break;
                case 8:
                gameManager.settings.GenerateTimeInteral -= value * 2;
                    break;
                case 9:
                    GameManager.instance.gen_max_coins = 40 + value * 10;
                    break;
            }
        }
    }

}


/// <summary>
/// Tally of collected prizes: ten PrizeSubTypelist entries, one per prize type indexed 0–9, each
/// with four subtype counts; it is saved whole inside UserData1.
/// </summary>
public class PrizeRootTypeList
{
    public List<PrizeSubTypelist> SubTypeList = new List<PrizeSubTypelist>();

    public PrizeRootTypeList()
    {
        if (SubTypeList.Count < 10)
        {

            for (int j = 0; j < 10; j++)
            {
                SubTypeList.Add(new PrizeSubTypelist());
            }
        }
    }
}

public class PrizeSubTypelist
{
    public int SubType1List = 0;
	public int SubType2List = 0;
	public int SubType3List = 0;
	public int SubType4List = 0;
}
