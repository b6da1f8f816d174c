/*
 * Holds constant asset path strings; the struct has no instance fields.
 */
using UnityEngine;

public struct eToolPath
{
    public const string Dir = "Assets/SourceCode/Ui/";
    public const string NotUsing = "_using_x/";
    public const string Dir_Packet = "Assets/SourceCode/Network/Network_Structs/__SAMPLE/";
};
