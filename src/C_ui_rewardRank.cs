/*
 * Shows a rose ranking reward popup. Setting takes the player's place and rose count, matches one
 * place band in the rose rank table and one rose-count band in the rose gift table, and fills
 * reward slots with an icon and caption. The number of filled slots picks the list animation; with
 * none, a no-reward panel is shown instead. The OK and No buttons both send the same
 * PK_CM_REWARD_ROSE_ITEM packet and close. Show and Hide lock and restore the camera and world
 * display as the ranking screen does.
 */
using UnityEngine;


public class C_ui_rewardRank : UiBase
{
    UILabel mRank;
    Animation mAni;
    GameObject mPopup;
    /// <summary>
    /// Reward list container. mPopup is the panel used when no reward matches.
    /// </summary>
    GameObject mUi;

    GameObject  mEffect;

    Item[] mItems;
    /// <summary>
    /// Binds three reward slots named ui_rewardRank_0 to 2. Each has an icon parent and a title
    /// found under that slot by the same child names. Both button labels use the same string.
    /// </summary>
    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);
        mRank = Util.FindChild(m_pGO, "ui_rewardRank_txt_data").GetComponent<UILabel>();
        mAni = Util.FindChild(m_pGO, "ui_rewardRank_list").animation;
        mUi = Util.FindChild(m_pGO, "ui_rewardRank_on");
        mPopup = Util.FindChild(m_pGO, "ui_rewardRank_no");

        UILabel _comment = Util.FindChild(mPopup, "ui_rewardRank_txt_dataNo").GetComponent<UILabel>();
        _comment.text = csvLoader.m_string_common.GetName(70000536);

        mEffect = Util.FindChild(m_pGO, "eff_LevelUp");

        mItems = new Item[3];
        for (int i = 0; i < 3; ++i)
        {
            mItems[i] = new Item();
            mItems[i].mObj = Util.FindChild(m_pGO, "ui_rewardRank_"+i);
            mItems[i].mIconParent = Util.FindChild(mItems[i].mObj, "ui_rewardRank_img_obj0").transform;
            mItems[i].mTitle = Util.FindChild(mItems[i].mObj, "ui_rewardRank_txt_title0").GetComponent<UILabel>();
        }





        Initialize_text(m_pGO, "ui_rewardRank_txt_ok", 70000235);
        Initialize_text(m_pGO, "ui_rewardRank_txt_no", 70000235);
    }
    /// <summary>
    /// Starts with the reward list shown and the no-reward panel hidden; Setting may swap them.
    /// </summary>
    public override void Show()
    {
        Util.Log("C_ui_rewardRank Show");
        base.Show();
        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);
        GuestMgr.Hide_All();
        BuildingMgr.GuideShow(false);
        UiMain.Hide_FriendList();

        ObjLoader.Show_UI(mUi, true);
        ObjLoader.Show_UI(mPopup, false);
    }
    public override void Hide()
    {
        Util.Log("C_ui_rewardRank Hide");
        base.Hide();
        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);
        GuestMgr.Show_All_By_Zoom();
        BuildingMgr.GuideShow(true);
        UiMain.Hide_UnderBt();
    }


    /// <summary>
    /// Sends the reward packet, drops the reference and closes.
    /// </summary>
    void ui_rewardRank_bt_ok()
    {
        PK_CM_REWARD_ROSE_ITEM rp = new PK_CM_REWARD_ROSE_ITEM();
        rp.Send();
        rp = null;
        Hide();
    }

    /// <summary>
    /// A _ranking of 0 shows a fixed string instead of a number in the header. A rank row matches
    /// when mRankHigh &lt;= _ranking &lt;= mRankLow, with mRankHigh as the smaller place. A gift
    /// row matches when _roseCount lies in mGetLow to mGetHigh. nCount counts slots across both
    /// loops, so place 5 in band 4 to 10 plus a gift row with types {1, 0} fills two slots.
    /// </summary>
    public void Setting(int _ranking, int _roseCount)
    {
        mRank.text = string.Format(csvLoader.m_string_common.GetName(70000505), _roseCount, _ranking == 0 ? csvLoader.m_string_common.GetName(70000539) : _ranking.ToString());

        int nCount = 0;
        for (int i = 0; i < csvLoader.m_rose_rank_attribute.GetCount(); ++i)
        {
            D_rose_rank_attribute._Data data = csvLoader.m_rose_rank_attribute.GetData(i);
            if (data.mRankHigh <= _ranking && _ranking <= data.mRankLow)
            {
                Item pNewItem = mItems[nCount];
                nCount += 1;
                // Types 1 to 4 share the coin icon prefab and differ only in sprite name and
                // caption suffix string. Type 5 treats the value as an item id for the item
                // attribute and item name tables. Other types take a slot but leave it unfilled.
                switch (data.mRewardType)
                {
                    case 1:
                        // The icon is created as a child of this slot's icon parent, so it sits in
                        // that slot's layout.
                        GameObject pCoinObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", pNewItem.mIconParent);
                        UISprite pCoinTexture = pCoinObject.GetComponent<UISprite>();
                        pCoinTexture.spriteName = "icon_coin0_11";
                        pCoinTexture.MakePixelPerfect();

                        pNewItem.mTitle.text = data.mRewardValue.ToString() + csvLoader.m_string_common.GetName(73000085);
                        break;
                    case 2:
                        GameObject pGoldObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", pNewItem.mIconParent);
                        UISprite pGoldTexture = pGoldObject.GetComponent<UISprite>();
                        pGoldTexture.spriteName = "icon_coin0_6";
                        pGoldTexture.MakePixelPerfect();

                        pNewItem.mTitle.text = data.mRewardValue.ToString() + csvLoader.m_string_common.GetName(73000086);
                        break;

                    case 3:
                        GameObject pHeartObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", pNewItem.mIconParent);
                        UISprite pHeartTexture = pHeartObject.GetComponent<UISprite>();
                        pHeartTexture.spriteName = "icon_coin0_heart";
                        pHeartTexture.MakePixelPerfect();

                        pNewItem.mTitle.text = data.mRewardValue.ToString() + csvLoader.m_string_common.GetName(70000493);
                        break;

                    case 4:
                        GameObject pMoonStoneObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", pNewItem.mIconParent);
                        UISprite pMoonStoneTexture = pMoonStoneObject.GetComponent<UISprite>();
                        pMoonStoneTexture.spriteName = "icon_coin0_16";
                        pMoonStoneTexture.MakePixelPerfect();

                        pNewItem.mTitle.text = data.mRewardValue.ToString() + csvLoader.m_string_common.GetName(73000087);
                        break;

                    case 5:
                        D_item_i_attribute._Data pItemData = csvLoader.m_item_i_attribute.GetData(data.mRewardValue);
                        GameObject pItemObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", pItemData.UI_Route, pNewItem.mIconParent);
                        UISprite pItemTexture = pItemObject.GetComponent<UISprite>();
                        pItemTexture.spriteName = pItemData.UI_Icon_Name;
                        pItemTexture.MakePixelPerfect();

                        D_string_item._Data pItemStringData = csvLoader.m_string_item.GetData(data.mRewardValue);
                        pNewItem.mTitle.text = pItemStringData.Name;
                        break;

                    default:
                        break;
                }
                // Only the first matching rank band is used, so this loop fills at most one slot.
                break;
            }
        }

        for (int i = 0; i < csvLoader.m_rose_gift_attribute.GetCount(); ++i)
        {
            D_rose_gift_attribute._Data data = csvLoader.m_rose_gift_attribute.GetData(i);
            if (data.mGetLow <= _roseCount && _roseCount <= data.mGetHigh)
            {
                // Each gift row holds two give entries, checked in order.
                for (int j = 0; j < 2; ++j)
                {
                    // A type of 0 marks an empty entry and does not use up a slot.
                    if (data.mGiveTypes[j] == 0)
                        continue;
                    Item pNewItem = mItems[nCount];
                    nCount += 1;
                    switch (data.mGiveTypes[j])
                    {
                        case 1:
                            GameObject pCoinObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", pNewItem.mIconParent);
                            UISprite pCoinTexture = pCoinObject.GetComponent<UISprite>();
                            pCoinTexture.spriteName = "icon_coin0_11";
                            pCoinTexture.MakePixelPerfect();

                            pNewItem.mTitle.text = data.mGiveValues[j] + csvLoader.m_string_common.GetName(73000085);
                            break;

                        case 2:
                            GameObject pGoldObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", pNewItem.mIconParent);
                            UISprite pGoldTexture = pGoldObject.GetComponent<UISprite>();
                            pGoldTexture.spriteName = "icon_coin0_6";
                            pGoldTexture.MakePixelPerfect();

                            pNewItem.mTitle.text = data.mGiveValues[j] + csvLoader.m_string_common.GetName(73000086);
                            break;

                        case 3:
                            GameObject pHeartObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", pNewItem.mIconParent);
                            UISprite pHeartTexture = pHeartObject.GetComponent<UISprite>();
                            pHeartTexture.spriteName = "icon_coin0_heart";
                            pHeartTexture.MakePixelPerfect();

                            pNewItem.mTitle.text = data.mGiveValues[j] + csvLoader.m_string_common.GetName(70000493);
                            break;

                        case 4:
                            GameObject pMoonStoneObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", pNewItem.mIconParent);
                            UISprite pMoonStoneTexture = pMoonStoneObject.GetComponent<UISprite>();
                            pMoonStoneTexture.spriteName = "icon_coin0_16";
                            pMoonStoneTexture.MakePixelPerfect();

                            pNewItem.mTitle.text = data.mGiveValues[j] + csvLoader.m_string_common.GetName(73000087);
                            break;

                        case 5:
                            D_item_i_attribute._Data pItemData = csvLoader.m_item_i_attribute.GetData(data.mGiveValues[j]);
                            GameObject pItemObject = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", pItemData.UI_Route, pNewItem.mIconParent);
                            UISprite pItemTexture = pItemObject.GetComponent<UISprite>();
                            pItemTexture.spriteName = pItemData.UI_Icon_Name;
                            pItemTexture.MakePixelPerfect();

                            D_string_item._Data pItemStringData = csvLoader.m_string_item.GetData(data.mGiveValues[j]);
                            pNewItem.mTitle.text = pItemStringData.Name;
                            break;

                        default:
                            break;
                    }
                }
                // Only the first gift row whose range holds the rose count is used.
                break;
            }
        }

        // No rank or gift row matched, so the list is swapped for the no-reward panel.
        if (nCount == 0)
        {
            ObjLoader.Show_UI(mUi, false);
            ObjLoader.Show_UI(mPopup, true);
        }
        else
        {
            ObjLoader.Show_UI(mUi, true);
            ObjLoader.Show_UI(mPopup, false);
            // The animation name uses the slot count minus one, so three filled slots play
            // ui_rewardRank2.
            mAni.Play("ui_rewardRank" + (nCount - 1));
        }

    }
    /// <summary>
    /// Declining sends the same packet as accepting before closing.
    /// </summary>
    void ui_rewardRank_bt_no()
    {

        PK_CM_REWARD_ROSE_ITEM rp = new PK_CM_REWARD_ROSE_ITEM();
        rp.Send();
        rp = null;
        Hide();
    }

    /// <summary>
    /// One reward slot: its root object, the transform that icons are created under, and its
    /// caption label.
    /// </summary>
    class Item
    {
        public GameObject mObj;
        public Transform mIconParent;
        public UILabel mTitle;
    };
}
