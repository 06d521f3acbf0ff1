/*
 * Labels one prize cell with a type and subtype. prizesAction passes them as ints (0–9 and 0–3, in
 * declaration order) with this transform to InitPrizePanelData.IdentSelectedPrize, which uses them
 * as row and column. fSet only marks the first enable.
 */
using UnityEngine;

public class IdentPrizeInPanel : MonoBehaviour 
{
    public enum PrizeType : int
    {
        Prize1,
        Prize2,
        Prize3,
        Prize4,
        Prize5,
        Prize6,
        Prize7,
        Prize8,
        Prize9,
        Prize10	
    };

    public enum PrizeSubType : int
    {
        PrizeSub_1,
        PrizeSub_2,
        PrizeSub_3,
        PrizeSub_4	
    };

    public PrizeType prizeType;
    public PrizeSubType prizeSubType;


    private bool fSet = false;
    void OnEnable()
    {
        if (!fSet) 
        {
			fSet = true;
        }
    }

    public void prizesAction()
    {
        if (InitPrizePanelData.instance)
        {
            InitPrizePanelData.instance.IdentSelectedPrize((int)prizeType, (int)prizeSubType, transform);
        }
    }
	
}
