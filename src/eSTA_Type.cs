/*
 * Numbers the tutorial arrow targets 0 to 11, and Max is their count of 12. The aliases after Max
 * reuse existing values, so they add no new targets.
 */
using UnityEngine;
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
    Max,

    // Names C_ui_tutorialTextModel uses for the same arrows.
    _friendState = _friend_State,
    _coop = _coop_Request,
    _coopGuide = _coop_Guide,
    _coopPopup = _coop_Popup,
    _table = _ss_Request,
    _ssGuide = _ss_Guide,
    _ssPopup = _ss_Popup,
};
