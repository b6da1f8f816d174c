using UnityEngine;
/// <summary>
/// Max equals the number of effects, so lookup tables sized by it need a new entry for each value
/// added.
/// </summary>
public enum eSoundEffType
{
    ProducingEnd,//生産が終わったブロック　　で　掴むとき　まあ半分にサウンド調節するか。
    SecretRecipe_Ing,//秘伝レシピ　ターバインゴナ　
    SecretRecipe_Get,//秘伝レシピ　　　まくー
    Building_Click,
    Quest_Click,
    LevelUp,
    Get_Money_1,//細くださいが長く。正面でウルライト。ウルライト。
    Get_Money_2,
    Max,

    // Names SoundMgr loads the same clips under.
    SecretBuying = SecretRecipe_Ing,
    SecretBuyEnd = SecretRecipe_Get,
    MapSelect = Building_Click,
    ButtonInput = Quest_Click,
    MoneyUp1 = Get_Money_1,
    MoneyUp2 = Get_Money_2,
};
