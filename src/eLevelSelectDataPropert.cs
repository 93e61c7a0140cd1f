/*
 * Numbers eighteen level select entries as bytes, from Index at 0 to Nightmare_Limt at 17.
 */
using System;

public enum eLevelSelectDataPropert : byte
{
    Index, 
    Lv_NameID,
    Lv_IstrctID,
    ChapterID,
    MajorCityID,
    MajorCityLvLimt,
    Chapter_NameID,
    Chapter_Pos,
    RecommendLv,
    ShowLimt,
    /// <summary>
    /// Each difficulty takes two adjacent entries, an id and then a limit: Easy at 10 and 11,
    /// Normal at 12 and 13, Hard at 14 and 15, Nightmare at 16 and 17.
    /// </summary>
    Easy_AcTive_Id,
    Easy_Limt,
    Normal_Limt_AcTive_Id,
    Normal_Limt,
    Hard_Limt_AcTive_Id,
    Hard_Limt,
    Nightmare_Limt_AcTive_Id,
    Nightmare_Limt,
    
}
