/*
 * Editor helper that generates C# source skeletons for network packet classes, writing them line
 * by line through TxtSaver into a fixed sample folder. Make_CM produces a request class whose Send
 * wraps SetData between Initialize_REQ and Release_REQ. Make_MC produces a response class that
 * reads byResult in its constructor and stops Process on any non-success code.
 */
using UnityEngine;
using System.IO;

public class Tool_Packet_Converter : MonoBehaviour
{
    // CM Make Mode!!
    public void Make_CM(string _name)
    {
        string _str = "CM_";

        string _FileName = "PK_" + _str + _name;
        // The path is relative, so FileInfo resolves it against the process working directory; a
        // name "LOGIN" gives .../__SAMPLE/PK_CM_LOGIN.cs.
        string _FilePath = "Assets/SourceCode/Network/Network_Structs/__SAMPLE/" + _FileName + ".cs";

        FileInfo _Finfo = new FileInfo(_FilePath);
        // An existing file is never overwritten: the call returns without writing anything.
        if (_Finfo.Exists)
        {
            return;
        }

        TxtSaver temp = new TxtSaver();
        temp.OpenStream(_FilePath);

        temp.Write("public class " + _FileName + " : PACKET ");
        temp.Write("{");
        temp.Write("       CUserIndex cUserIdx;");

        temp.Write("public " + _FileName + "()");
        temp.Write("{");
        // The enum member is the prefix plus _name, so eProtocol must define CM_ followed by that
        // name for the generated file to compile.
        temp.Write("ptcl = (ushort)eProtocol." + _str + _name + ";//setting PTCL !");
        temp.Write("cUserIdx = new CUserIndex();");
        temp.Write("cUserIdx.Set_Value(Global.Get_VisitedUserKey());");
        temp.Write("}");
        temp.Write(string.Empty);

        temp.Write("public override void Send()");
        temp.Write("{");
        temp.Write("Initialize_REQ();");

        temp.Write("///////////////////////////");
        temp.Write(" ");
        temp.Write("SetData(ref cUserIdx);");
        temp.Write(" ");
        temp.Write("///////////////////////////");

        temp.Write("if (Util.IsLoging)");
        temp.Write("{");
        temp.Write("Util.Log(\"Send   " + _FileName + "\"");
        temp.Write("//+ \"\\n _____  =\" + _____   ");
        temp.Write(");");
        temp.Write("}");

        temp.Write("Release_REQ(ref NetMgr.m_pServer);");
        temp.Write("}");

        temp.Write("}");


        temp.Close();
    }

    // MC Make Mode!!
    public void Make_MC(string _name)
    {
        string _str = "MC_";

        string _FileName = "PK_" + _str + _name;
        string _FilePath = "Assets/SourceCode/Network/Network_Structs/__SAMPLE/" + _FileName + ".cs";

        FileInfo _Finfo = new FileInfo(_FilePath);
        if (_Finfo.Exists)
        {
            return;
        }

        TxtSaver temp = new TxtSaver();
        temp.OpenStream(_FilePath);

        temp.Write("public class " + _FileName + " : PACKET ");
        temp.Write("{");
        temp.Write("       public byte byResult;");
        temp.Write("public " + _FileName + "(ref PACKET data)");
        temp.Write("{");
        temp.Write("Initialize_ANS(ref data);");

        temp.Write("///////////////////////////");
        temp.Write(" ");
        temp.Write("GetData(out byResult);");
        temp.Write(" ");
        temp.Write("///////////////////////////");

        temp.Write("Release_ANS();");
        temp.Write("}");
        temp.Write(string.Empty);
       
        temp.Write("public override void Process()");
        temp.Write("{");

        temp.Write("if (Util.IsLoging)");
        temp.Write("{");
        temp.Write("string _className = GetType().ToString();");
        temp.Write("Util.Log( _className   + \" Process() AnsCode= \" + (eAnsCode)byResult");
        temp.Write("//+ \"\\n _____  =\" + _____   ");
        temp.Write(");");
        temp.Write("}");

        // The generated Process returns early unless byResult is eSUCCESS, so handling code added
        // after this check runs only on success.
        temp.Write("if ((eAnsCode)byResult != eAnsCode.eSUCCESS)");
        temp.Write("    return;");

        temp.Write("}");
        temp.Write("}");


        // Appends a commented-out switch case after the class, which the text itself asks to be
        // moved into PacketProcess.cs; it constructs the new response class from _receivedPacket.
        temp.Write("/*  Move it   to   PacketProcess.Cs !~~~~~~~~~~\n");
        temp.Write("case eProtocol.MC_" + _name + ":");
        temp.Write("{");
        temp.Write("temp = new PK_MC_" + _name + "(ref _receivedPacket);");
        temp.Write("}");
        temp.Write("break;");
        temp.Write("\n-------------------  */");

        temp.Close();
    }

    

    
}
