/*
 * Generates code snippets for the UI GameObject in m_Ui. For one component type at a time it
 * gathers the matching children, inactive ones included, and writes text files under TargetDir.
 * Each file holds an enum of the children's name suffixes ending in Max, an array declared with
 * that Max as its size, and lines that fill each slot with Util.FindChild on the full child name.
 * Each Make_ method opens its own TxtSaver, writes and closes it, and all but Make_ListenerClass
 * delete their old file first. SortString orders every list, so enum members and their assignment
 * lines appear in the same order.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class Tool_UI_Util : MonoBehaviour
{
    /// <summary>
    /// Root of the UI to scan; its name prefixes the output file names and is cut off the front of
    /// child names. Every Make_ method returns at once when it is null.
    /// </summary>
    public GameObject m_Ui;

/////////////////////////////////////// ASSIGN---START //////////////////////////////////////////////////  
/// NOTE : m_Ui 에 ASSIGN 해줄 게임 OBJECT 를 넣어주기 바람.
/// 해당 오브젝트에 붙어있는 
/// BUTTON , PROGRESS_BAR , UI_LABEL , UI_SPRITE 를 가져온 후에 ENUM 문 작성
/// ASSIGN 문장 작성
/// UIBUTTONINVOKE 문장 작성
/// 즉 UI 를 만든 후에 LOGIC 작성하는데만 시간을 쏟을수 있게해줌.
/// 콘솔창에 로그를 저장해 놓으면 이를 콘솔 로그에 저장해놓고 소스트리에 붙여넣으면 됨.

    string TargetDir = "Assets/SourceCode/Ui/";


    /// <summary>
    /// Writes a C_&lt;name&gt;.cs class deriving from UiBase whose Initialize and Refresh overrides
    /// only call the base versions. An existing file is left untouched, so edits made to it survive
    /// later runs.
    /// </summary>
    public void Make_ListenerClass()
    {

       
        if (m_Ui == null)
        {
            return;
        }

        // The path is relative, so it resolves against the process's current directory; with m_Ui
        // named Shop it is Assets/SourceCode/Ui/_using/C_Shop.cs.
        string _fullpath = TargetDir + "_using/C_" +  m_Ui.name + ".cs" ;

        FileInfo file_info = new FileInfo(_fullpath);
        if (file_info.Exists == true)
        {
            return;
        }

        // Only reached for a file that does not exist yet, so there is no old content to
        // overwrite.
        TxtSaver saver = new TxtSaver();
        saver.OpenStream(_fullpath);

        saver.Write("using System;");
        saver.Write("using UnityEngine;");
        saver.Write("public class  C_" + m_Ui.name + " : UiBase");
        saver.Write("{");
        saver.Write("    public override void Initialize( eUI _ui )");
        saver.Write("    {");
        saver.Write("           base.Initialize(_ui);");
        saver.Write("    }");
        saver.Write("    public override  void Refresh()");
        saver.Write("    {");
        saver.Write("           base.Refresh();");
        saver.Write("    }");
        saver.Write("} // End " + m_Ui.name);        
        saver.Close();
    
    }

    /// <summary>
    /// 2013-02-22 UISprite 가지고 오기.
    /// </summary>
    public void Make_UISprite_Variable()
    {
        GameObject _pParent = m_Ui;

        if (_pParent == null)
        {
            return;
        }



        // The true argument includes inactive children. If the root carries its own component,
        // that component's name is the parent name itself, and the length test below drops it.
        Component[] _allComponents = _pParent.transform.GetComponentsInChildren(typeof(UISprite), true);


        TxtSaver saver = new TxtSaver();

        string _full_path = TargetDir + "_using_x/" + m_Ui.name + "_Sprite.txt";
        // TxtSaver opens without truncating, so deleting first keeps leftover text from a longer
        // earlier output out of the new file; the .meta beside it is removed too.
        saver.DeleteFile(_full_path);
        saver.OpenStream(_full_path);


        string _ENUM = "eUS";
        saver.Write(" public enum " + _ENUM);
        saver.Write(" { ");
                
        List<string> _str_list = new List<string>();
        foreach (Component _com in _allComponents)
        {            
            UISprite _UI = _com.GetComponent<UISprite>();

            string _string = _UI.name;
            if (_UI.name.Contains(m_Ui.name) == false) continue;


            if (_string.Length == 0) continue;

            // Logged and skipped, because the Substring just below needs a name of at least the
            // parent name plus one.
            if (_string.Length <= m_Ui.name.Length)
            {
                Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _string);
                continue;
            }
            // Cuts the parent name plus one separator character: with parent Shop, child Shop_Icon
            // becomes the member Icon, because Substring(5) starts just after Shop_.
            _string = _string.Substring(m_Ui.name.Length + 1);
            

            _str_list.Add(_string);
        }

        // Both passes sort with SortString, so the enum members and the assignment lines below
        // follow the same order.
        _str_list.Sort(SortString);

        foreach (string _str_sprite_out in _str_list)
        {
            saver.Write("    " +  _str_sprite_out + " , ");
        }
        // Max closes the enum, so (int)eUS.Max equals the member count and sizes m_SpriteList;
        // with members Bg and Icon, Max is 2.
        saver.Write("    Max");
        saver.Write(" } ");
        saver.Write(" // Declaration ");
        saver.Write(" UISprite [] m_SpriteList = new UISprite[  (int)" + _ENUM + ".Max ]; ");
        saver.Write("   ");
        saver.Write("// Initialize");



        // This pass keeps full names because FindChild needs the whole child name while the index
        // uses only the suffix. The filters reject the same children as the first pass, so both
        // lists have the same entries.
        _str_list.Clear();
        // 2013-03-28 BUTTON START
        foreach (Component _com in _allComponents)
        {
            UISprite _UI = _com.GetComponent<UISprite>();

            string _origin = _UI.name;
            if (_UI.name.Contains(m_Ui.name) == false) continue;


            if (_origin.Length <= m_Ui.name.Length) continue;

            _str_list.Add(_origin);
        }

        _str_list.Sort(SortString);
        foreach (string _str_sprite_out in _str_list)
        {
            // For child Shop_Icon the line reads m_SpriteList[ (int)eUS.Icon ] =
            // Util.FindChild(m_pGO,"Shop_Icon").GetComponent<UISprite>();
            string _out_sprite = _str_sprite_out.Substring(m_Ui.name.Length + 1);
            string _out = "   m_SpriteList[ (int)"
                    + _ENUM + "."  + _out_sprite
                    + " ] = Util.FindChild(m_pGO,\"" + _str_sprite_out + "\").GetComponent<UISprite>();";
            saver.Write(_out);
        }



        saver.Write(" // Animation ");


        _str_list.Clear();
        foreach (Component _com in _allComponents)
        {
            UISprite _UI = _com.GetComponent<UISprite>();

            string _string = _UI.name;
            if (_UI.name.Contains(m_Ui.name) == false) continue;

            if (_string.Length == 0) continue;

            if (_string.Length <= m_Ui.name.Length)
            {
                Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _string);
                continue;
            }
            _string = _string.Substring(m_Ui.name.Length + 1);
            
        }


        _str_list.Sort(SortString);
        foreach (string _str_sprite_out in _str_list)
        {
            saver.Write("    " + _str_sprite_out + " , ");
        }


        // Close flushes everything written above into the file.
        saver.Close();
    }   // End of Make_UISprite_Variable





    /// <summary>
    /// Writes empty handler methods for the buttons and checkboxes under m_Ui into
    /// &lt;name&gt;_invoke.txt, each body only logging that it was pushed.
    /// </summary>
    public void Make_UIButton_Invoke_Function()
    {
        GameObject _pParent = m_Ui;

        if (_pParent == null)
        {
            return;
        }



        // Names are read from each button's UIButtonMessage component, so every collected button's
        // GameObject must also carry one.
        Component[] _allComponents = _pParent.transform.GetComponentsInChildren(typeof(UIButton), true);


        TxtSaver saver = new TxtSaver();

        string _full_path = TargetDir + "_using_x/" + m_Ui.name + "_invoke.txt";
        saver.DeleteFile(_full_path);
        saver.OpenStream(_full_path);



        List<string> _str_list = new List<string>();
        saver.Write("/// UI Button Invoke ///////////////////////");
        foreach (Component _com in _allComponents)
        {
            UIButtonMessage _UI = _com.GetComponent<UIButtonMessage>();

            string _name = _UI.name;
            if (_UI.name.Contains(m_Ui.name) == false)
            {
                Util.LogError(_UI.name + "] is not start with [ " + m_Ui.name);
                continue;
            }

            // Unlike the enum writers, the handler keeps the full child name: a button Shop_Buy
            // yields public void Shop_Buy().
            string _function_name = "    public void " + _name + "()";
            Util.Log(_function_name);

            _str_list.Add(_function_name);
        }

        // Each signature gets its own body; clearing the list afterwards lets the checkbox pass
        // reuse it.
        WriteFunctionBody(saver, _str_list);
        _str_list.Clear();






        // The checkbox handlers go into the same file, after the button handlers.
        saver.Write("/// UICheckbox  Invoke ///////////////////////");
        _allComponents = _pParent.transform.GetComponentsInChildren(typeof(UICheckbox), true);
        foreach (Component _com in _allComponents)
        {
            UICheckbox _UI = _com.GetComponent<UICheckbox>();

            string _name = _UI.name;

            if( _name.Contains ( m_Ui.name ) == false )
            {
                Util.LogError(_name + " is not start with" + m_Ui.name);
                continue;
            }


            // Checkbox handlers are named after the checkbox's functionName value, not its
            // GameObject name.
            string _function_name = "    public void " + _UI.functionName + "()";
            _str_list.Add(_function_name);
        }
        WriteFunctionBody(saver, _str_list);
        _str_list.Clear();
        saver.Close();


        
    }   // End of Make_UIButton_Invoke_Function




    /// <summary>
    /// 2013-02-22 UIButton 가지고 오기.
    /// </summary>
    public void Make_UIButton_Variable()
    {
        // Writes <name>_eUIBtn.txt holding the eUIBtn enum, the m_btn array and its assignments,
        // followed by the same three parts for checkboxes.
        GameObject _pParent = m_Ui;

        if (_pParent == null)
        {
            return;
        }

    

        Component[] _allComponents = _pParent.transform.GetComponentsInChildren(typeof(UIButton) , true  );


        TxtSaver saver = new TxtSaver();

        string _full_path = TargetDir + "_using_x/" + m_Ui.name + "_eUIBtn.txt";
        saver.DeleteFile(_full_path);
        saver.OpenStream(_full_path);


        string _ENUM = "eUIBtn";
        saver.Write(" public enum " + _ENUM );
        saver.Write(" { ");


        List<string> _str_list = new List<string>();
        foreach (Component _com in _allComponents)
        {
            // Reads the GameObject name directly; unlike the sprite writer, there is no check that
            // it contains the parent name, only that it is longer than it.
            string _string = _com.name;


            if (_string.Length == 0) continue;
            Util.Log("enum ---> Filename parent : " + m_Ui.name + ", child: " + _string);

            if (_string.Length <= m_Ui.name.Length)
            {
                Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _string);
                continue;
            }
            _string = _string.Substring(m_Ui.name.Length + 1);

            _str_list.Add(_string);
        }

        _str_list.Sort(SortString);

        foreach (string _str_button_out in _str_list)
        {
            saver.Write("    " + _str_button_out + " , ");
        }
        saver.Write("    Max");
        saver.Write(" } ");
        saver.Write(" // Declaration ");
        // The array length follows the enum's Max, so regenerating after adding a button keeps the
        // array and the enum in step.
        saver.Write(" UIButton [] m_btn = new UIButton[ (int)" + _ENUM + ".Max ]; ");
        saver.Write("   ");
        saver.Write("   ");


        _str_list.Clear();
        foreach (Component _com in _allComponents)
        {
            string _origin_name = _com.name;
       
            if (_origin_name.Length <= m_Ui.name.Length)
            {
                Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _origin_name);
                continue;
            }
            string _edit_name = _origin_name.Substring(m_Ui.name.Length + 1);

            // Whole assignment lines are collected and sorted. Every line shares the same text
            // before the suffix, so they come out in suffix order, matching the enum.
            string _out = "  m_btn[ (int)"
                + _ENUM + "." + _edit_name
                + " ] = Util.FindChild(m_pGO,\"" + _com.name + "\").GetComponent<UIButton>();";
           
            _str_list.Add(_out);
        }



        _str_list.Sort(SortString);
        foreach (string _str_button_out in _str_list)
        {
           saver.Write(_str_button_out );
        }



        // The checkbox section goes into the same file only when at least one UICheckbox exists,
        // so UIs without checkboxes get no eUICheckbox enum.
        _allComponents = _pParent.transform.GetComponentsInChildren(typeof(UICheckbox), true);
        if (_allComponents.Length > 0)
        {
            saver.Write("   ");
            saver.Write("   ");
            saver.Write("   ");
            
            _ENUM = "eUICheckbox";
            saver.Write(" public enum " + _ENUM);
            saver.Write(" { ");
           

            _str_list.Clear();
            foreach (Component _com in _allComponents)
            {
                string _string = _com.name;

                if (_string.Length == 0) continue;

                if (_string.Length <= m_Ui.name.Length)
                {
                    Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _string);
                    continue;
                }
                // Same suffix rule as for buttons: with parent Shop, Shop_Sound gives the member
                // Sound.
                _string = _string.Substring(m_Ui.name.Length + 1);

                _str_list.Add(_string);
            }

            _str_list.Sort(SortString);

            foreach (string _str_button_out in _str_list)
            {
                saver.Write("    " + _str_button_out + " , ");
            }
            saver.Write("    Max");
            saver.Write(" } ");
            saver.Write(" // Declaration ");
            saver.Write(" UICheckbox [] m_UICheckbox = new UICheckbox[ (int)" + _ENUM + ".Max ]; ");
            saver.Write("   ");
            saver.Write("   ");


            _str_list.Clear();
            foreach (Component _com in _allComponents)
            {
                string _origin_name = _com.name;

                if (_origin_name.Length <= m_Ui.name.Length)
                {
                    Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _origin_name);
                    continue;
                }
                string _edit_name = _origin_name.Substring(m_Ui.name.Length + 1);

                string _out = "  m_UICheckbox[ (int)"
                    + _ENUM + "." + _edit_name
                    + " ] = Util.FindChild(m_pGO,\"" + _com.name + "\").GetComponent<UICheckbox>();";

                _str_list.Add(_out);
            }



            _str_list.Sort(SortString);
            foreach (string _str_button_out in _str_list)
            {
                saver.Write(_str_button_out);
            }
        }



        saver.Close();
    }   // End of Make_UIButton_Variable




    /// <summary>
    /// Writes &lt;name&gt;_progressBar.txt with an eSlider_ enum, an m_Progress array of UISlider,
    /// and the assignment lines that fill it.
    /// </summary>
    public void Make_Progress()
    {
        GameObject _pParent = m_Ui;

        if (_pParent == null)
        {
            return;
        }



        Component[] _allComponents = _pParent.transform.GetComponentsInChildren(typeof(UISlider), true);


        TxtSaver saver = new TxtSaver();

        string _full_path = TargetDir + "_using_x/" + m_Ui.name + "_progressBar.txt";
        // Deleting first, as in the other writers, keeps stale text from a longer old file out of
        // the new one.
        saver.DeleteFile(_full_path);
        saver.OpenStream(_full_path);


        string _ENUM = "eSlider_";
        saver.Write(" public enum " + _ENUM);
        saver.Write(" { ");


        List<string> _str_list = new List<string>();
        foreach (Component _com in _allComponents)
        {
            UISlider _UI = _com.GetComponent<UISlider>();

            string _string = _UI.name;

            if (_string.Length == 0) continue;

            if (_string.Length <= m_Ui.name.Length)
            {
                Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _string);
                continue;
            }
            _string = _string.Substring(m_Ui.name.Length + 1);

            _str_list.Add(_string);
        }

        _str_list.Sort(SortString);
        foreach (string _str_progress_out in _str_list)
        {
            saver.Write("    " + _str_progress_out + " , ");
        }
        saver.Write("    Max");
        saver.Write(" } ");
        saver.Write(" // Declaration ");
        saver.Write(" UISlider [] m_Progress = new UISlider[ (int)" + _ENUM + ".Max ]; ");
        saver.Write("   ");
        saver.Write("   ");


        _str_list.Clear();
        foreach (Component _com in _allComponents)
        {
            UISlider _UI = _com.GetComponent<UISlider>();

            string _origin_name = _UI.name;

            if (_origin_name.Length <= m_Ui.name.Length)
            {
                Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _origin_name);
                continue;
            }
            string _edit_name = _origin_name.Substring(m_Ui.name.Length + 1);

            // The lookup uses the full name, while the index uses the suffix left after the parent
            // name and its separator.
            string _out = "  m_Progress[ (int)"
                + _ENUM + "." + _edit_name
                + " ] = Util.FindChild(m_pGO,\"" + _UI.name + "\").GetComponent<UISlider>();";

            _str_list.Add(_out);
        }

        _str_list.Sort(SortString);
        foreach (string _str_progress_out in _str_list)
        {
            saver.Write(_str_progress_out);
        }

        saver.Close();
    }   // End of Make_Progress



    /// <summary>
    /// 2013-02-22 UILabel 가지고 오기.
    /// </summary>
    public void Make_UILabel()
    {
        // Writes <name>_sText.txt with an eLB enum, an m_textList array of UILabel, the
        // assignments that fill it, and a block that clears each label's text.
        GameObject _pParent = m_Ui;

        if (_pParent == null)
        {
            return;
        }



        Component[] _allComponents = _pParent.transform.GetComponentsInChildren(typeof(UILabel), true);


        TxtSaver saver = new TxtSaver();

        string _full_path = TargetDir + "_using_x/" + m_Ui.name + "_sText.txt";
        saver.DeleteFile(_full_path);
        saver.OpenStream(_full_path);


        string _ENUM = "eLB";
        saver.Write(" public enum " + _ENUM);
        saver.Write(" { ");


        List<string> _str_list = new List<string>();
        foreach (Component _com in _allComponents)
        {
            UILabel _UI = _com.GetComponent<UILabel>();

            string _string = _UI.name;

            // An empty name also fails this test, because its length of 0 can't exceed the
            // parent's, so it needs no check of its own.
            if (_string.Length <= m_Ui.name.Length)
            {
                Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _string);
                continue;
            }
            _string = _string.Substring(m_Ui.name.Length + 1);

            _str_list.Add(_string);
        }

        _str_list.Sort(SortString);

        foreach (string _str_label_out in _str_list)
        {
            saver.Write("    " + _str_label_out + " , ");
        }
        saver.Write("    Max");
        saver.Write(" } ");
        saver.Write(" // Declaration ");
        saver.Write(" UILabel [] m_textList = new UILabel[ (int)" + _ENUM + ".Max ]; ");
        saver.Write("   ");
        saver.Write("   ");


        _str_list.Clear();
        foreach (Component _com in _allComponents)
        {
            UILabel _UI = _com.GetComponent<UILabel>();
            string _origin_name = _UI.name;

            if (_origin_name.Length <= m_Ui.name.Length)
            {
                Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _origin_name);
                continue;
            }
            string _edit_name = _origin_name.Substring(m_Ui.name.Length + 1);

            string _out = "  m_textList[ (int)"
                + _ENUM + "." + _edit_name
                + " ] = Util.FindChild(m_pGO,\"" + _UI.name + "\").GetComponent<UILabel>();";

            _str_list.Add(_out);
        }

        _str_list.Sort(SortString);

        foreach (string _str_label_out in _str_list)
        {
            saver.Write("    " + _str_label_out   );
        }

        saver.Write("   ");
        saver.Write("   ");

        // The third pass rebuilds the same suffixes, so the text-clearing lines also follow the
        // enum order.
        _str_list.Clear();
        foreach (Component _com in _allComponents)
        {
            UILabel _UI = _com.GetComponent<UILabel>();
            string _origin_name = _UI.name;

            if (_origin_name.Length <= m_Ui.name.Length)
            {
                Util.LogError("Filename is wrong!\nparent : " + m_Ui.name + "\nchild: " + _origin_name);
                continue;
            }
            string _edit_name = _origin_name.Substring(m_Ui.name.Length + 1);

            // For child Shop_Title this yields m_textList[ (int)eLB.Title ].text = "" ; which
            // blanks that label.
            string _out = "  m_textList[ (int)"
                + _ENUM + "." + _edit_name
                + " ].text = \"\" ; ";

            _str_list.Add(_out);
        }

        _str_list.Sort(SortString);

        foreach (string _str_label_out in _str_list)
        {
            saver.Write("    " + _str_label_out);
        }


        saver.Close();
    }   // End of Make_UILabel





    /// <summary>
    /// For each signature it writes the line itself, then a brace body holding a Util.Log call that
    /// echoes the signature after " PUSH --&gt;".
    /// </summary>
    private void WriteFunctionBody( TxtSaver _saver , List<string> _strlist )
    {
        foreach (string _s in _strlist)
        {
            _saver.Write(_s);
            _saver.Write("     {");
            _saver.Write("           Util.Log( \" PUSH -->" + _s + "\" );");
            _saver.Write("     }");            
        }
    }
    /// <summary>
    /// Orders by string.Compare, which compares using the current culture. It returns 1 when p1
    /// sorts after p2 and -1 otherwise, so equal strings also get -1 and 0 is never returned.
    /// </summary>
    private int SortString(string p1, string p2)
    {
        if (string.Compare(p1, p2) > 0)
        {
            return 1;
        }
        return -1;
    }

/////////////////////////////////////// ASSIGN---END //////////////////////////////////////////////////  
}
