/*
 * Test helper that, on a click while enabled and set to the OnClick trigger, asks AquariumMgr to
 * create a fish with fixed kind, HP, level and timer values.
 */
using UnityEngine;

public class FishUITest : MonoBehaviour {

    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
        OnDoubleClick,
    }

    public GameObject target;
    public string functionName;
    public Trigger trigger;
    public uint uiFishID;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick)
        {
            // Incrementing first gives each click a fresh ID, starting one above the inspector
            // value.
            uiFishID ++;
            tagAQUARIUM_FISH_DATA tAqFishData;
            tAqFishData = new tagAQUARIUM_FISH_DATA();
            tAqFishData.uiFishID = uiFishID;
            tAqFishData.uiFishKind = 71210101;
            tAqFishData.usLastHP = 1000;
            tAqFishData.usMaxHP = 28800;
            tAqFishData.ucDeltaHP = 4;
            tAqFishData.ucFishLevel = 1;
            tAqFishData.uiRemnantBreedTime = 20;
            tAqFishData.usRemnantGrowTime = 180;
            tAqFishData.bPosition_bCoinType = false;
            AquariumMgr.Instance.CreateFish(tAqFishData, true);
        }
    }
}
