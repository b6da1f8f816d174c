/// <summary>
/// Tutorial steps are named by stage and substep and numbered in sequence from 0 to 33. eStep_End
/// is set to 255, so no member holds 34 to 254, and every value fits in one byte.
/// </summary>
public enum eTutorialStep
{
    eStep_1_1,// 1 1
    eStep_1_2,		
		   
    eStep_2_1,// 2 1
    eStep_2_2,
    eStep_2_3,
    eStep_2_4,
		   
    eStep_3_1,// 3 1
    eStep_3_2,
		  
    eStep_4_1,// 4 1
    eStep_4_2,
    eStep_4_3,
    eStep_4_4,
    eStep_4_5,
    eStep_4_6,
    eStep_4_7,
    eStep_4_8,
		  
    eStep_5_1,// 5 1
    eStep_5_2,
    eStep_5_3,
    eStep_5_4,
		  
    eStep_6_1,// 6 1   L_bt
    eStep_6_2,
    eStep_6_3,
		
		  
    eStep_7_1,// 7 1   Gotcha
    eStep_7_2,
    eStep_7_3,
    eStep_7_4,
    eStep_7_5,
    eStep_7_6,
    eStep_7_7,
		
		  
    eStep_8_1,// 8 1   advertise  
		  
    eStep_9_1,// 9 1
    eStep_9_2,
    eStep_9_3,

    eStep_End = 255
};
