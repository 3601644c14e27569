/*
 * Builds and refreshes the shop grid of fry frames from a fish-data map keyed by ID, skipping
 * entries whose ucFishPeriod_ucOnSale is 0. Each frame is a FishFrame prefab parented to FryGrid
 * and stored in oFry_Data_UI under the same key, with its buy button renamed to that key. Every
 * listed frame gets its price, name, lock state, trait light, sale icon and image. The grid is
 * then sorted and repositioned.
 */
using UnityEngine;

public class SetFishItems : MonoBehaviour {

    public static int iFish_Data_List_Count = 0;				//一共有幾種魚
    public static int iFish_In_Tank_List_Count = 0;				//魚缸裡有幾隻魚
    
    /// <summary>
    /// Per instance; false until the first SetFryUI call finishes.
    /// </summary>
    private bool flag = false;

    public void SetFryUI(System.Collections.Generic.Dictionary<int, tagAQUARIUM_FISH_DATA> oMapFry)
    {
        foreach (var data in oMapFry)
        {
            if (data.Value.ucFishPeriod_ucOnSale != 0)
            {
                // Frames are created on the first call and for any key that has no frame yet;
                // later calls reuse existing frames.
                if (flag == false || !CAquariumUIMgr.Instance.oFry_Data_UI.ContainsKey(data.Key))
                {
                    CAquariumUIMgr.Instance.oFry_Data_UI.Add(data.Key, (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Aquarium/FishFrame")));
                    // Position and scale are reset after parenting so the grid lays the frame out
                    // from a clean local transform.
                    CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.parent = CAquariumUIMgr.Instance.FryGrid.transform;
                    CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                    CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    // The key is stored in the button's name so it can be read back from that
                    // object.
                    CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.FindChild("Buy Button").name = (data.Key).ToString();
                }
                // The level is zero-padded to two digits so name order matches level order in the
                // sorted grid, e.g. 7 gives FryFrame07, which sorts before FryFrame12.
                if (data.Value.ucFishLevel < 10)
                {
                    CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].name = "FryFrame0" + data.Value.ucFishLevel;
                }
                else
                {
                    CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].name = "FryFrame" + data.Value.ucFishLevel;
                }

                CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.FindChild("Label_FishPrice").GetComponent<UILabel>().text = data.Value.uiCost.ToString();
                CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.FindChild("FishId").GetComponent<UILabel>().text = Libs.AquariumMgr_.GetFishNameByFishKind(data.Value.uiFishKind);

                // Fish at or below the host's level are unlocked: the Lock child is hidden and
                // OpenFishDetail is enabled. Above that level, OpenFishDetail is disabled.
                if (data.Value.ucFishLevel <= Libs.AquariumMgr_.GetHostData().ucLevel)
                {
                    CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.FindChild("Lock").gameObject.SetActive(false);
                    CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].GetComponent<OpenFishDetail>().enabled = true;
                }
                else
                    CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].GetComponent<OpenFishDetail>().enabled = false;


                // The trait value picks the light icon: none hides FishLight, while luminous and
                // ghost set Icon-Light1 or Icon-Light2. Other values leave it untouched.
                switch((eAQUA_FISH_TRAITS)Libs.AquariumMgr_.GetFishTraits(data.Value.uiFishKind))
                {
                    case eAQUA_FISH_TRAITS.AQUA_TRAITS_NONE:
                        CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.FindChild("FishLight").gameObject.SetActive(false);
                        break;
                    case eAQUA_FISH_TRAITS.AQUA_TRAITS_LUMINOUS:
                        CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.FindChild("FishLight").GetComponent<UISprite>().spriteName = "Icon-Light1";
                        break;
                    case eAQUA_FISH_TRAITS.AQUA_TRAITS_GHOST:
                        CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.FindChild("FishLight").GetComponent<UISprite>().spriteName = "Icon-Light2";
                        break;
                }
                // Only AQUA_PRODUCT_NONE hides the on-sale icon; NEW and any other value leave it
                // as it is.
                switch((eAQUA_PRODUCT_TRICK)data.Value.ucBreedNumber_ucSaleState)
                {
                    case eAQUA_PRODUCT_TRICK.AQUA_PRODUCT_NONE:
                        CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.FindChild("Sprite (ICON-Onsale)").gameObject.SetActive(false);
                        break;
                    case eAQUA_PRODUCT_TRICK.AQUA_PRODUCT_NEW:
                        break;
                }

                CAquariumUIMgr.Instance.oFry_Data_UI[data.Key].transform.FindChild("Sprite_Fish").GetComponent<FryImgLoader>().SetFryImg(data.Value.uiFishKind);
            }
        }
        // Sorting and repositioning once after the loop orders new and renamed frames by name.
        CAquariumUIMgr.Instance.FryGrid.GetComponent<UIGrid>().sorted = true;
        CAquariumUIMgr.Instance.FryGrid.GetComponent<UIGrid>().repositionNow = true;        
        // Marks frames as created so later calls update them and add only missing ones.
        flag = true;
    }
}
