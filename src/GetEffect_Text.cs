/*
 * Shows a short-lived floating reward effect. The constructor picks a prefab by eBE_Type, parents
 * it under the balloon UI and runs Update once, so the object is placed before it is seen. That
 * first Update projects the stored world position into the UI camera's space and pins it to the UI
 * parent's depth. Each later Update only adds elapsed time and sets m_State to End after two
 * seconds. The SetData overloads fill the label on the prefab's first child with lines of the form
 * amount, space, localized name, and Release destroys the object.
 */
using UnityEngine;

public class GetEffect_Text
{
    public GameObject m_GO;
    /// <summary>
    /// Seconds counted since the first Update; reset to zero when the effect ends.
    /// </summary>
    float m_Delay;

    public Vector3 m_OriginPos;
    public Vector3 m_ConvertedPos;  // 가운데.

    public eGetEffectState m_State;

    /// <summary>
    /// Depth of the balloon UI parent, captured in the constructor and forced onto the projected
    /// position so the effect sits on the UI plane.
    /// </summary>
    float m_UI_z;
    /// <summary>
    /// True until the first Update has positioned the object; the constructor's own Update call
    /// clears it.
    /// </summary>
    bool _First = true;
    eBE_Type m_Type;

    public GetEffect_Text( Vector3 _pos, eBE_Type _Type)
    {
        // An eBE_Type outside the five cases below leaves m_GO null.
        Transform trParant = Global.Get_BalloonUI_Parent(false);
        m_Type = _Type;
        switch ( m_Type )
        {
            case eBE_Type._Text:
                m_GO = ObjLoader.Create("UI_data/0_prefab/2_icon/", "ui_icon_endTxt", trParant);
                break;
            case eBE_Type._Secret_Recipe:
                m_GO = ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_bonus", trParant);
                break;
            case eBE_Type._Sweet_Sugar:
                m_GO = ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_sweetSugar", trParant);
                break;
            case eBE_Type._Buy_Building:
                m_GO = ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_Buy_Building", trParant);
                break;
            case eBE_Type._Save_Building:
                m_GO = ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_Save_Building", trParant);
                break;
        }

        m_OriginPos = _pos;
        m_UI_z = trParant.position.z;

        Update(0.0f, Global.GetUICamera() );
    }

    /// <summary>
    /// 텍스트 표시 - 마이페이스시 보너스 내용
    /// </summary>
    public void SetData( int _Exp, int _DecoPoint, int _Mp_Bag )
    {
        // Lines come in the order MP bag, deco point, exp, one line per nonzero value. The seed is
        // a single space, so with MP bag zero the text starts with that space and a line break;
        // e.g. exp 5 alone gives a space, a line break, then "5" and the exp name.
        UILabel lb = m_GO.transform.GetChild(0).GetComponent<UILabel>();
        string text = " ";
        if (_Mp_Bag != 0)
        {
            text = _Mp_Bag + " " + csvLoader.m_string_common.GetName(73000121);
        }
         
        if (_DecoPoint != 0)
        {
            text = text + "\n" + _DecoPoint + " " + csvLoader.m_string_common.GetName(70000154);
        }

        if (_Exp != 0)
        {
            text = text + "\n" + _Exp + " " + csvLoader.m_string_common.GetName(70000035);
        }
        
        lb.text = text;
    }

    /// <summary>
    /// 텍스트 표시 - 마이페이스시 스폐셜맵 경험치, 현재 특별메파
    /// </summary>
    public void SetData( int _Exp, int _New_Mepa )
    {
        // Same pattern as above: special MP first, then exp, with the single-space seed leading
        // when special MP is zero.
        UILabel lb = m_GO.transform.GetChild(0).GetComponent<UILabel>();
        string text = " ";
        if (_New_Mepa != 0)
        {
            text = _New_Mepa + " " + csvLoader.m_string_common.GetName(70000860);
        }

        if (_Exp != 0)
        {
            text = text + "\n" + _Exp + " " + csvLoader.m_string_common.GetName(70000035);
        }

        lb.text = text;
    }

    public void SetData(long _value, eGetEffectType _Type )
    {
        // One line for the chosen type; Tool and Ingredient give an empty label, and a type not
        // listed here keeps the single-space seed.
        UILabel lb = m_GO.transform.GetChild(0).GetComponent<UILabel>();
        string text = " ";

        if (_Type == eGetEffectType.Candy)
            text = _value + " " + csvLoader.m_string_common.GetName(70000036);
        else if (_Type == eGetEffectType.Coin)
            text = _value + " " + csvLoader.m_string_common.GetName(70000034);
        else if (_Type == eGetEffectType.Exp)
            text = _value + " " + csvLoader.m_string_common.GetName(70000035);
        else if (_Type == eGetEffectType.MP)
            text = _value + " " + csvLoader.m_string_common.GetName(70000139);
        else if (_Type == eGetEffectType.MP_Bag)
            text = _value + " " + csvLoader.m_string_common.GetName(73000121);
        else if (_Type == eGetEffectType.Heart)
            text = _value + " " + csvLoader.m_string_common.GetName(70000154);
        else if (_Type == eGetEffectType.Red_MP)
            text = _value + " " + csvLoader.m_string_common.GetName(70000860);
        else if (_Type == eGetEffectType.Tool)
            text = "";
        else if( _Type == eGetEffectType.Ingredient)
            text = "";
        else if( _Type == eGetEffectType.Rose_To_Me || _Type == eGetEffectType.Rose_To_Friend )
            text = _value + " " + csvLoader.m_string_common.GetName(70000527);

        lb.text = text;
        
    }

    public void SetData( long _Coin, long _Candy, long _Exp, long _GetPowderPoint, int _BonusCoin, int _ToolCount, int _MaterialCount )
    { 
        // Lines come in the order coin, bonus coin, exp, candy, powder point, tool count, material
        // count, each only when nonzero; with coin zero the first line is the space seed.
        UILabel lb = m_GO.transform.GetChild(0).GetComponent<UILabel>();
        string text = " ";

        if( _Coin != 0 )
            text = _Coin.ToString() + " " + csvLoader.m_string_common.GetName(70000034);
        if( _BonusCoin != 0 )
            text = text + "\n" + _BonusCoin + " " + csvLoader.m_string_common.GetName(70000188);
        if( _Exp != 0 )
            text = text + "\n" + _Exp + " " + csvLoader.m_string_common.GetName(70000035);
        if (_Candy != 0)
            text = text + "\n" + _Candy + " " + csvLoader.m_string_common.GetName(70000036);
        if (_GetPowderPoint != 0)
            text = text + "\n" +_GetPowderPoint + " " + csvLoader.m_string_common.GetName(70000139);
        if( _ToolCount != 0 )
            text = text + "\n"+ _ToolCount +" "+ csvLoader.m_string_common.GetName(70000891);
        if( _MaterialCount != 0 )
            text = text + "\n"+ _MaterialCount+" "+ csvLoader.m_string_common.GetName(70000890);
        
        lb.text = text;
    }


    public void Update(float _deltaTime , Camera _pCam )
    {
        if (_First)
        {
            // World to viewport through the main camera, then viewport to world through the UI
            // camera, so the effect lands over the same screen spot as m_OriginPos.
            m_ConvertedPos = Global.GetUICamera().ViewportToWorldPoint(Global.GetMainCamera().WorldToViewportPoint(m_OriginPos));

            // Only the text prefab is raised, by 0.5 units in UI space.
            if( m_Type == eBE_Type._Text )
                m_ConvertedPos.y += 0.5f;

            m_ConvertedPos.z = m_UI_z;
            m_GO.transform.position = m_ConvertedPos;
            _First = false;
        }
        else
        {
            m_Delay += _deltaTime;
            // Lifetime is two seconds counted from the second Update on; the delay is reset, so
            // further Updates count again while m_State stays End.
            if (m_Delay >= 2.00f)
            {
                m_Delay = 0.00f;
                m_State = eGetEffectState.End;
            }
        }
    }

    public void Release()
    {
        // Release has to come last, because the other members read m_GO.
        ObjLoader.Destroy(m_GO);
        m_GO = null;
    }
}
