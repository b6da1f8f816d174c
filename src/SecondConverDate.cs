/*
 * Splits a second count into whole days, hours and minutes, dropping leftover seconds: 90061 gives
 * 1 day, 1 hour, 1 minute.
 */
using UnityEngine;

public class ConverDate
{
    public int Day;
    public int Hour;
    public int Minute;
}

public static class SecondConverDate
{
    public static ConverDate ConvertDate(int Second)
    {

        ConverDate temp = new ConverDate();
        temp.Day = Second / 86400;
        temp.Hour = (Second - (temp.Day * 86400)) / 60 / 60;
        temp.Minute = (Second - (temp.Day * 86400) - (temp.Hour * 60 * 60)) / 60;

        return temp;
    }

    
}
