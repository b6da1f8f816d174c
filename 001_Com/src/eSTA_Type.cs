using UnityEngine;
/// <summary>
/// Max counts the entries before it, so it can size arrays indexed by this enum.
/// </summary>
public enum eSTA_Type
{
    _friend,
    _friend_State,
    _model,
    _coop_Request,
    _coop_Photo,
    _coop_Guide,
    _coop_Popup,
    _ss_Request,
    _ss_Photo,
    _ss_Guide,
    _ss_Popup,
    _goHome,
    Max
};
