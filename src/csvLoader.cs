/*
 * Holds every loaded data table in static fields and fills them in one pass in Initialize. Each
 * constructor call reads its resource file synchronously, so once Initialize returns the fields
 * can be read directly; before it runs they are null. Text tables take a language suffix on their
 * file names, and the store type chooses the cash item table's file.
 */
using UnityEngine;

public static class csvLoader
{

    /// <summary>
    /// Each field holds one table after Initialize. It stays null until then, or if a constructor
    /// called before it throws.
    /// </summary>
    public static D_cash_event_popup_attribute m_cash_event_popup_attribute;
    public static D_tutorial_attribute m_tutorial_attribute;
    public static D_guest_guide_attribute m_guest_guide_attribute;
    public static D_guest_event_attribute m_guest_event_attribute;
    public static D_item_i_attribute m_item_i_attribute;        // 아이템 정보  
    public static D_item_ab_attribute m_item_ab_attribute;      // 부속물 정보 
    public static D_string_tutorial m_string_tutorial;          // 튜토리얼 문자열
    public static D_string_common m_string_common;              // 타이틀 문자열
    public static D_string_item m_string_item;                  // 아이템 이름, 설명
    public static D_string_notice m_string_notice;              // 공지 메일
    public static D_string_quest m_string_quest;                // 퀘스트 관련 
    public static D_item_roulette_attribute m_item_roulette_attribute;
    public static D_cook_attribute m_cook_attribute;
    public static D_cook_upgrade_attribute m_cook_upgrade_attribute;
    public static D_levelup_popup m_levelup_popup;
    public static D_maxgrade m_maxGrade;
    public static D_chef_attribute m_chef_attribute;
    public static D_item_cookslot_attribute m_item_cookslot_attribute;
    public static D_cook_probability_attribute m_cook_probability_attribute;
    public static D_manager_attribute m_manager_attribute;
    public static D_view_attribute m_view_attribute;
    public static D_quest_attribute m_quest_attribute;
    public static D_limited_i_attribute m_limited_i_attribute;
    public static D_shop_renewal_attribute m_shop_renewal_attribute;
    public static D_item_sg_attribute m_item_sg_attribute;
    public static D_item_c_attribute m_item_c_attribute;
    public static D_scale_price_attribute m_scale_price_attribute;
    public static D_always_Limit_quest_attribute m_always_Limit_quest_attribute;
    public static D_always_Limit_questList_attribute m_always_Limit_questList_attribute;
    public static D_limit_quest_attribute m_limit_quest_attribute;
    public static D_social_limit_quest_attribute m_Social_Limit_Quest_attribute;
    public static D_social_quest_list_attribute m_Social_Limit_Quest_list_attribute;
    /// <summary>
    /// The explicit null matches the default for a static reference field.
    /// </summary>
    public static D_login_event_popup_attribute m_login_event_popup_attribute = null;
    public static D_loading_popup m_loading_popup;
    public static D_item_cash_attribute m_item_cash_attribute;
    public static D_event_dailycheck_attribute m_event_dailycheck_attribute;
    public static D_rose_item_attribute m_rose_item_attribute;
    public static D_rose_rank_attribute m_rose_rank_attribute;
    public static D_rose_gift_attribute m_rose_gift_attribute;
    public static D_chat_mod m_chat_mod;
    public static D_cook_add_attribute m_cook_add_attribute;
    public static D_item_m_attribute m_item_m_attribute;
    public static D_quest_sell_attribute m_quest_sell_attribute;
    public static D_material_p_attribute m_material_p_attribute;

    /// <summary>
    /// Set to true before any table loads, so a second call returns at once even if the first one
    /// threw partway. Tables after the failure stay null, with no retry.
    /// </summary>
    private static bool m_IsInit = false;
    public static void Initialize()
    {
        if (m_IsInit)
            return;

        m_IsInit = true;

        // Suffix for the per-language files: for a language value X, string_common becomes
        // string_common_X.
        string _Language = "_" + Global.Get_Known_Language();

        // Loads run in this order on the calling thread. A missing file only logs, but a malformed
        // row throws and skips every load below it.
        m_guest_guide_attribute = new D_guest_guide_attribute("guest_guide_attribute");
        m_login_event_popup_attribute = new D_login_event_popup_attribute("login_event_popup_attribute");
        // The tutorial table is split by type into normal and social lists as it loads.
        m_tutorial_attribute = new D_tutorial_attribute("tutorial_attribute");
        m_guest_event_attribute = new D_guest_event_attribute("guest_event_attribute");

        // Localized tables load from the suffixed name, so each language needs its own file under
        // Attribute/.
        m_string_tutorial = new D_string_tutorial("string_tutorial" + _Language);          // 튜토리얼 문자열
        m_string_common = new D_string_common("string_common" + _Language);                // 타이틀 문자열  
        m_string_item = new D_string_item("string_item" + _Language, true);                // 아이템 이름, 설명
        m_item_i_attribute = new D_item_i_attribute("item_i_attribute");                   // 아이템 정보
        m_item_ab_attribute = new D_item_ab_attribute("item_ab_attribute");                // 부속물 정보
        // The notice table is keyed by its byte type rather than by an ID.
        m_string_notice = new D_string_notice("string_notice" + _Language);                // 공지 메일

        m_levelup_popup = new D_levelup_popup("levelup_popup");
        m_maxGrade = new D_maxgrade("maxgrade");

        m_cash_event_popup_attribute = new D_cash_event_popup_attribute("cash_event_popup_attribute");
        m_cook_probability_attribute = new D_cook_probability_attribute("cook_probability_index", true);
        m_chef_attribute = new D_chef_attribute("chef_attribute");
        m_cook_attribute = new D_cook_attribute("cook_attribute", true);
        m_cook_upgrade_attribute = new D_cook_upgrade_attribute("cook_upgrade_attribute", true);
        m_item_cookslot_attribute = new D_item_cookslot_attribute("item_cookslot_attribute", true);
        m_manager_attribute = new D_manager_attribute("manager_attribute", true);
        // The view table is keyed by floor and logs on a missing floor.
        m_view_attribute = new D_view_attribute("view_attribute");
        m_quest_attribute = new D_quest_attribute("quest_attribute");
        // The quest strings take the suffix too; a duplicate ID in that file is logged before Add
        // throws.
        m_string_quest = new D_string_quest("string_quest" + _Language, true);
        m_limited_i_attribute = new D_limited_i_attribute("limited_i_attribute");

        m_item_c_attribute = new D_item_c_attribute("item_c_attribute");
        m_item_sg_attribute = new D_item_sg_attribute("item_sg_attribute");

        Util.Log("_Language : " + _Language);
        // The shop file name, shop_new_attribute plus the suffix, differs from the field name.
        m_shop_renewal_attribute = new D_shop_renewal_attribute("shop_new_attribute" + _Language);
        m_scale_price_attribute = new D_scale_price_attribute("scale_price_attribute");
        // BasicSort runs on the shop table after its constructor has loaded it two lines up, with
        // the scale price table loaded in between.
        m_shop_renewal_attribute.BasicSort();

        m_always_Limit_quest_attribute = new D_always_Limit_quest_attribute("always_limit_quest_attribute");

        m_always_Limit_questList_attribute = new D_always_Limit_questList_attribute("always_quest_list_attribute");

        m_limit_quest_attribute = new D_limit_quest_attribute("limit_quest_attribute");

        // Both social quest tables are keyed by ID and looked up through GetData, each with its
        // own column layout.
        m_Social_Limit_Quest_attribute = new D_social_limit_quest_attribute("social_limit_quest_attribute");

        m_Social_Limit_Quest_list_attribute = new D_social_quest_list_attribute("social_quest_list_attribute");

        m_item_roulette_attribute = new D_item_roulette_attribute("item_roulette_attribute");

        m_loading_popup = new D_loading_popup("loading_popup");
        m_chat_mod = new D_chat_mod("chat_mod");
        m_cook_add_attribute = new D_cook_add_attribute("cook_add_attribute");
        m_item_m_attribute = new D_item_m_attribute("item_m_attribute");

        m_quest_sell_attribute = new D_quest_sell_attribute("quest_sell_attribute");

        m_material_p_attribute = new D_material_p_attribute("material_p_attribute");

        // The store type picks which cash item file to load, and each of the three listed types
        // has its own file.
        switch (Global.m_MarketInfo.Get_Type())
        {
            case MarketInfo.eType.Google:
                m_item_cash_attribute = new D_item_cash_attribute("item_cash_ad_attribute");
                break;
            case MarketInfo.eType.Apple:
                m_item_cash_attribute = new D_item_cash_attribute("item_cash_ios_attribute");
                break;
            case MarketInfo.eType.SKT:
                m_item_cash_attribute = new D_item_cash_attribute("item_cash_skt_attribute");
                break;

            // Any other store type logs and leaves m_item_cash_attribute null, while loading
            // continues.
            default:
                Util.LogError("Add item_cash_attribute !!!  [ " + Global.m_MarketInfo.Get_Type());
                break;
        }

        // These tables load whatever the store type, after the cash table.
        m_event_dailycheck_attribute = new D_event_dailycheck_attribute("event_dailycheck_attribute");
        m_rose_item_attribute = new D_rose_item_attribute("rose_item_attribute");
        m_rose_rank_attribute = new D_rose_rank_attribute("rose_rank_attribute");
        m_rose_gift_attribute = new D_rose_gift_attribute("rose_gift_attribute");
    }
}
