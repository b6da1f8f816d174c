/*
 * Receives the nine cook quest IDs of the material trade screen and, on success, hands the whole
 * array to that UI in one call. On failure nothing is applied and no message is shown.
 */
using UnityEngine;

public class PK_MC_LOAD_COOK_QUEST_INFO : PACKET
{
    public byte byResult;
    /// <summary>
    /// The array has exactly nine entries, matching the nine reads in the constructor. The UI
    /// receives this same array instance.
    /// </summary>
    public int[] CookQuest = new int[9];


    public PK_MC_LOAD_COOK_QUEST_INFO(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            // The nine ints follow the result byte in sequence, one per slot from index 0.
            for (int i = 0; i < 9; ++i)
            {
                GetData(out CookQuest[i]);
            }
        }
        Release_ANS();
    }
    public override void Process()
    {
		string str = this.GetType().ToString();
        Util.Log(str + " Process() byResult: " + (eAnsCode)byResult + "\n" +
        " CookQuest[0]: " + CookQuest[0] + "\n" +
        " CookQuest[1]: " + CookQuest[1] + "\n" +
        " CookQuest[2]: " + CookQuest[2] + "\n" +
        " CookQuest[3]: " + CookQuest[3] + "\n" +
        " CookQuest[4]: " + CookQuest[4] + "\n" +
        " CookQuest[5]: " + CookQuest[5] + "\n" +
        " CookQuest[6]: " + CookQuest[6] + "\n" +
        " CookQuest[7]: " + CookQuest[7] + "\n" +
        " CookQuest[8]: " + CookQuest[8]);

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            C_ui_materialTrade script = (C_ui_materialTrade)UiMain.Get(eUI.MaterialTrade_UI);
            script.Set_Material_All_Info(CookQuest);
        }

		
		
    }
}
