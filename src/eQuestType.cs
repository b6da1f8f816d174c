using UnityEngine;

public enum eQuestType
{
    /// <summary>
    /// Values are fixed from 0 to 4 so they can be stored or compared as plain numbers.
    /// </summary>
    eSCENARIO_QUEST_TYPE_0 = 0,	///< 로비 시나리오 퀘스트
	eSCENARIO_QUEST_TYPE_1 = 1,	///< 게임 시나리오 퀘스트
	eSCENARIO_QUEST_TYPE_2 = 2,	///< 소셜 시나리오 퀘스트
	eSCENARIO_QUEST_TYPE_3 = 3,	///< 시즌 시나리오 퀘스트
	eSCENARIO_QUEST_TYPE_4 = 4	///< 상시 퀘스트
};
