/*
 * Holds public fields Type, Talk, Duration, Probability and Check_Time, with no logic.
 */
using System;

public class ModelSpeek:ModelBaseEx
{
    public int Type;

    public String Talk;

    public int Duration;

    public int Probability;

    public int Check_Time;
}
