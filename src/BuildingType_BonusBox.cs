/*
 * Behaviour for a bonus box building. It shows only the BonusBox balloon, and not while the recipe
 * choice UI is open. Clicking it while playing hides that balloon and sends a get request keyed by
 * the building's UKey.
 */
using UnityEngine;

public class BuildingType_BonusBox : BuildingType
{
  public BuildingType_BonusBox(BuildingData _parent)
    : base(_parent, true)
  {}


  protected override bool
  IsPopUp_BalloonUI_Mine(eBUI_Type _Type)
  {
    // The open recipe choice UI suppresses this balloon before the type is checked.
    if (UiMain.IsOpen_Choice_Recipe()) {
      return  false;
    }

    bool
    result_is  = false;
    switch (_Type) {
      case eBUI_Type.BonusBox:
      {
      result_is  = true;
      } break;
    }

    return  result_is;
  }


  protected override void
  Click_When_Playing()
  {
    __Log("BonusBox Click" + m_BuildingData.m_FriendInfo.UserKey + ", nick :" + m_BuildingData.m_FriendInfo.NickName);
    // The balloon is hidden before the request goes out.
    Show_BalloonUI(eBUI_Type.BonusBox, false);

    BonusBoxMgr.Send_Get(m_BuildingData.GetUKey());
  }


////////////////////////////////////////////////////////////////////

  public override void
  Set_UI_Layer(int _UI_Layer)
  {}
}
