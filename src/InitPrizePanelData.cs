/*
 * Backs the prize viewer. Each enable selects the first prize, rebuilds the grid of counts and
 * bonus markers from PrizeManager, puts GameManager into ViewMenu mode and hides the ad banner.
 * Disabling restores Playing mode, clears the markers and shows the banner again. Unity runs Awake
 * before OnEnable, so the static instance that IdentPrizeInPanel calls and the PrizeManager that
 * Init reads are set first. IdentSelectedPrize highlights one type/subtype cell, fills the text
 * and sell button, and parents the view camera to that prize model.
 */
using UnityEngine;
using System;

public class InitPrizePanelData:MonoBehaviour 
{
    public static InitPrizePanelData instance;
	public ItemPanelCollection itemPanelCollection;
	/// <summary>
	/// OnEnable reads itemPrizes[0].data[0], so at least one entry holding one item must be
	/// assigned.
	/// </summary>
	public ItemPrize[] itemPrizes;
    private PrizeRootTypeList prizeTypeList;
    private PrizeManager prizeManager;
    public Vector3 cameraStartPosition;
    public Camera ViewCamera;
    public Vector3 startViewCameraPos;
    public IdentPrizeInPanel SelectedPrize;
    private GameObject selectedPrize;
    /// <summary>
    /// The highlight now shown; IdentSelectedPrize hides it before showing the next, keeping one
    /// active at a time.
    /// </summary>
    private GameObject viewTextBackground;
    public GameObject ViewText;
    public GameObject SellButton;
    private float deltaX = 0;
    private float deltaZ = 0;
    private float deltaZ1 = 0;
    /// <summary>
    /// Ring buffer for MovAverage: posFilter is the next slot to write, qSamples the filled slots
    /// (up to sizeFilter), and filterSum the running total of stored samples.
    /// </summary>
    private Vector3[] filters;
    private int posFilter = 0;
    private int qSamples = 0;
    private Vector3 filterSum = Vector3.zero;
    private Quaternion to_rot = Quaternion.identity;
    private int update_counter = 0;
    private int tick = 0;
    private int sizeFilter = 15;

    /// <summary>
    /// These bound the Init and DisableBonus loops at 10 prize types by 4 subtypes, so itemPanel
    /// and SubTypeList need at least 10 entries.
    /// </summary>
    int prize_row_count = 10;
    int prize_col_count = 4;

    private Vector3 startClick, tempCameraPos, tempControllerPos, tempForSpeedPos;
    private float speedMove, tempSpeedMove;
    private float maxCameraZpos = 124;
    private float maxControllerYpos = 400;
    private bool press = false;

    /// <summary>
    /// Text for each prize type, indexed by type 0–9.
    /// </summary>
    private static string[] prizeMessages = { " 10 ", " 11 ", " 12 ", " 13 ", " 14 ", " 15 ", " 14 ", " 13 ", " 12 ", " 11 " };

    void OnEnable()
    {
        // Selecting type 0, subtype 0 resets the highlight, text, sell button and camera to the
        // first prize on every open.
        IdentSelectedPrize(0, 0, itemPrizes[0].data[0].transform);
        
        // Screens taller than 1024 pixels set deltaZ to 3; otherwise it keeps its previous value,
        // 0 at first. deltaZ1 copies it, clamped at zero.
        if (Screen.height > 1024)
        {
            deltaZ = 3.0f;
        }

        deltaZ1 = deltaZ;

        if (deltaZ1 < 0)
        {
            deltaZ1 = 0;
        }
        
        Init();
        // Start sets ViewMenu; Unity calls it on the first open alone, so every open calls it.
        Start();
        if (AdmobManager.instance != null)
        {
            Debug.Log("Hiding admob banner in prize viewer");
            AdmobManager.instance.hideAdmobBanner();
        }
    }

    /// <summary>
    /// Init depends on the PrizeManager found here.
    /// </summary>
    void Awake()
    {
        instance = this;
        prizeManager = FindObjectOfType(typeof(PrizeManager)) as PrizeManager;
        if (prizeManager == null) Debug.LogError("PrizeManager is not found!");
    }

    void Start()
    {
        if (GameManager.instance)
        {
        	// ViewMenu makes LevelUpView hide its children while the viewer is shown.
        	GameManager.instance.gameMode = GameManager.GameMode.ViewMenu;
        }
    }

    /// <summary>
    /// Playing mode lets LevelUpView show its children again.
    /// </summary>
    void OnDisable()
    {
        if (GameManager.instance)
        {
        	GameManager.instance.gameMode = GameManager.GameMode.Playing;
        }

        DisableBonus();
        if (AdmobManager.instance != null)
        {
            Debug.Log("Showing admob banner on close of prize viewer");
            AdmobManager.instance.showAdmobBanner();
        }
	}

    /// <summary>
    /// Hides all six markers, Bonus1 to Bonus6, on each of the 10 rows; the switch maps j to the
    /// matching field.
    /// </summary>
    private void DisableBonus()
    {
        for (int i = 0; i < prize_row_count; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                switch (j)
                {
                    case 0:
                        itemPanelCollection.itemPanel[i].Bonus1.transform.gameObject.SetActive(false);
                        break;
                    case 1:
                        itemPanelCollection.itemPanel[i].Bonus2.transform.gameObject.SetActive(false);
                        break;
                    case 2:
                        itemPanelCollection.itemPanel[i].Bonus3.transform.gameObject.SetActive(false);
                        break;
                    case 3:
                        itemPanelCollection.itemPanel[i].Bonus4.transform.gameObject.SetActive(false);
                        break;
                    case 4:
                        itemPanelCollection.itemPanel[i].Bonus5.transform.gameObject.SetActive(false);
                        break;
					case 5:
						itemPanelCollection.itemPanel[i].Bonus6.transform.gameObject.SetActive(false);
						break;
                }
            }
        }
    }

    /// <summary>
    /// For each row, Init writes the four subtype counts as "x&lt;n&gt;" and keeps the smallest,
    /// starting from a cap of 6. That minimum is how many bonus markers are switched on, counting
    /// from Bonus1. For example, counts 3, 5, 2, 4 give labels x3 x5 x2 x4 and a minimum of 2, so
    /// Bonus1 and Bonus2 show. Counts all above 6 show all six markers.
    /// </summary>
    public void Init()
    {
        DisableBonus();
        prizeTypeList = prizeManager.GetPrizeCollection();
        int size;
        bool fFull = false;
        int subTypeCount;
        for (int i = 0; i < prize_row_count; i++)
        {
			subTypeCount = 6;
            for (int j = 0; j < prize_col_count; j++)
            {
                switch (j)
                {
                    case 0:
                    	itemPanelCollection.itemPanel[i].Subtype1.text = "x" + prizeTypeList.SubTypeList[i].SubType1List.ToString();

                    	size = prizeTypeList.SubTypeList[i].SubType1List;
                    	if (size <= subTypeCount)
                        {
                        	subTypeCount = size;
                        }
                        break;
                    case 1:
                    	itemPanelCollection.itemPanel[i].Subtype2.text = "x" + prizeTypeList.SubTypeList[i].SubType2List.ToString();

                    	size = prizeTypeList.SubTypeList[i].SubType2List;
                        if (size <= subTypeCount)
                        {
                            subTypeCount = size;
                        }
                        break;
                    case 2:
                    	itemPanelCollection.itemPanel[i].Subtype3.text = "x" + prizeTypeList.SubTypeList[i].SubType3List.ToString();

                    	size = prizeTypeList.SubTypeList[i].SubType3List;
                        if (size <= subTypeCount)
                        {
                            subTypeCount = size;
                        }
                        break;
                    case 3:
                    	itemPanelCollection.itemPanel[i].Subtype4.text = "x" + prizeTypeList.SubTypeList[i].SubType4List.ToString();

                    	size = prizeTypeList.SubTypeList[i].SubType4List;
                        if (size <= subTypeCount)
                        {
                            subTypeCount = size;
                        }
                        break;

                }
            }
            // A row with any count of 0 skips this loop and keeps the markers DisableBonus hid.
            if (subTypeCount > 0)
            {
                Debug.LogError("i: enableCount " + i + " : " + subTypeCount);
                for (int j = 0; j < subTypeCount; j++)
                {
                    switch (j)
                    {
                        case 0:
                        	itemPanelCollection.itemPanel[i].Bonus1.transform.gameObject.SetActive(true);
                            break;
                        case 1:
                        	itemPanelCollection.itemPanel[i].Bonus2.transform.gameObject.SetActive(true);
                            break;
                        case 2:
                        	itemPanelCollection.itemPanel[i].Bonus3.transform.gameObject.SetActive(true);
                            break;
                        case 3:
                        	itemPanelCollection.itemPanel[i].Bonus4.transform.gameObject.SetActive(true);
                            break;
						case 4:
							itemPanelCollection.itemPanel[i].Bonus5.transform.gameObject.SetActive(true);
							break;
						case 5:
							itemPanelCollection.itemPanel[i].Bonus6.transform.gameObject.SetActive(true);
							break;
                    }
                }
            }

        }

    }



    /// <summary>
    /// Mirrors x, then returns the mean of the last 15 or fewer samples. The first call allocates
    /// the buffer. Each call takes the overwritten slot out of filterSum and adds the new sample.
    /// For example, a first sample (2,0,0) stores (-2,0,0) and returns it; a second sample (4,0,0)
    /// makes the sum (-6,0,0), which over 2 gives (-3,0,0). After 15 samples posFilter wraps to 0
    /// and qSamples stays 15.
    /// </summary>
    Vector3 MovAverage(Vector3 sample)
    {
        sample.Set(-sample.x, sample.y, sample.z);

        if (qSamples == 0)
            filters = new Vector3[sizeFilter];

        filterSum += sample - filters[posFilter];
        filters[posFilter++] = sample;

        if (posFilter > qSamples)
            qSamples = posFilter;
        posFilter = posFilter % sizeFilter;

        return filterSum / qSamples;
    }

    /// <summary>
    /// type picks the row and subType the column, and the matching SubTypeNList count decides
    /// whether the sell button shows and which cell it sells.
    /// </summary>
    public void IdentSelectedPrize(int type, int subType, Transform trPrize)
    {
        int size = 0;
        PrizeRootTypeList prizeTypeList = PrizeManager.instance.GetPrizeCollection();
        if (viewTextBackground)
        {
            viewTextBackground.SetActive(false);
        }

        switch (subType)
        {
            case 0:
                viewTextBackground = itemPanelCollection.itemPanel[type].BackgrountSubtypeText1.transform.gameObject;
                size = prizeTypeList.SubTypeList[type].SubType1List;
                break;
            case 1:
                viewTextBackground = itemPanelCollection.itemPanel[type].BackgrountSubtypeText2.transform.gameObject;
                size = prizeTypeList.SubTypeList[type].SubType2List;
                break;
            case 2:
                viewTextBackground = itemPanelCollection.itemPanel[type].BackgrountSubtypeText3.transform.gameObject;
                size = prizeTypeList.SubTypeList[type].SubType3List;
                break;
            case 3:
                viewTextBackground = itemPanelCollection.itemPanel[type].BackgrountSubtypeText4.transform.gameObject;
                size = prizeTypeList.SubTypeList[type].SubType4List;
                break;
        }

        viewTextBackground.SetActive(true);
		viewTextBackground.transform.localRotation = Quaternion.identity;

        //Update Text

        if (ViewText)
        {
            //Update on UILable
            if (ViewText.GetComponent<UILabel>())
            {
                // The UILabel gets prizeMessages[type] and an IdentTextLabel gets the type index;
                // both update if both are present.
                ViewText.GetComponent<UILabel>().text = prizeMessages[type];
            }
            //Update on TextLabel
            if (ViewText.GetComponent<IdentTextLabel>())
            {
                ViewText.GetComponent<IdentTextLabel>().SetText(type);
            }
        }

        if (SellButton)
        {
            // A count of 0 hides the sell button; otherwise SellPrize receives the cell's type and
            // subtype.
            if (size > 0)
            {
                Debug.Log("== item [" + type + "][" + subType + "] = 1");
                SellButton.SetActive(true);
                if (SellButton.GetComponent<SellPrize>())
                {
                    SellButton.GetComponent<SellPrize>().Type = type;
                    SellButton.GetComponent<SellPrize>().SubType = subType;
                }
            }
            else
            {
                SellButton.SetActive(false);
            }
        }

        if (ViewCamera)
        {
            if (trPrize != null)
            {
				// Parenting makes each offset run along the prize's own z axis. Models with
				// nonzero world yaw get the camera at positive z; the others get negative z with a
				// distance picked by name. The 9:16 and 77:137 resolution strings use their own
				// distances. Name tests are substring checks run in order, so a name that matches
				// several tests takes the first.
				if (trPrize.rotation.eulerAngles.y != 0)
                {
					ViewCamera.transform.parent = trPrize;

                    if ((TransformFormat.ScreenResolution == "9:16") ||(TransformFormat.ScreenResolution == "77:137")) 
                    {
                        ViewCamera.transform.localPosition = new Vector3(0, 0, 9.28551f);
                    }
                    else
                    {
                        ViewCamera.transform.localPosition = new Vector3(0, 0, 8.28551f);
                    }
				}
				else
				{
					ViewCamera.transform.parent = trPrize;
                    if ((TransformFormat.ScreenResolution == "9:16") ||(TransformFormat.ScreenResolution == "77:137")) 
                    {
                        if (trPrize.name.Contains("p_2"))
                        {
                            ViewCamera.transform.localPosition = new Vector3(0, 0, -10.377185f);
                        }
                        else if (trPrize.name.Contains("p_3"))
                        {
                            ViewCamera.transform.localPosition = new Vector3(0, 0, -10.06f);
                        }
                        else if (trPrize.name.Contains("p_6") || trPrize.name.Contains("p_7"))
                        {
                            ViewCamera.transform.localPosition = new Vector3(0, 0, -11.77707f);
                        }
                        else if (trPrize.name.Contains("p_9"))
                        {
                            ViewCamera.transform.localPosition = new Vector3(0, 0, -12.1f);
                        }
                        else if (trPrize.name.Contains("p_8"))
                        {
                            ViewCamera.transform.localPosition = new Vector3(0, 0, -10.92f);
                        }
                        else
                        {
                            ViewCamera.transform.localPosition = new Vector3(0, 0, -9.377185f);
                        }


                    }
                    else
                    {
                        if (trPrize.name.Contains("p_1") || trPrize.name.Contains("p_2") || trPrize.name.Contains("p_4") || trPrize.name.Contains("p_5"))
                        {
							ViewCamera.transform.localPosition = new Vector3(0, 0, -9.377185f);
                        }
                        else if (trPrize.name.Contains("p_3") || trPrize.name.Contains("p_7"))
						{
							ViewCamera.transform.localPosition = new Vector3(0, 0, -9.546587f);
						}
						else if (trPrize.name.Contains("p_9"))
						{
							ViewCamera.transform.localPosition = new Vector3(0, 0, -11.62547f);
						}
						else
						{
							ViewCamera.transform.localPosition = new Vector3(0, 0, -10.79f);
						}
					}
				}
                
            }
        }        
    }

    /// <summary>
    /// Renders ViewCamera once into a new RenderTexture with a 24-bit depth buffer, which the
    /// caller receives. The texture is scaled so its height is at most 1024: a 768×2048 screen
    /// gives proportion 0.5 and a 384×1024 texture. The camera is then detached from the texture
    /// and disabled.
    /// </summary>
    private Texture GetTexture()
    {
        float proportion = 1;
        if (Screen.height > 1024)
        {
            proportion = 1024f / Screen.height;
        }

        
        RenderTexture renderTexture = new RenderTexture((int)(Screen.width*proportion), (int)(Screen.height*proportion), 24);
        ViewCamera.targetTexture = renderTexture;
        ViewCamera.Render();


        ViewCamera.targetTexture = null;
        ViewCamera.enabled = false;
        return renderTexture;
    }


}
