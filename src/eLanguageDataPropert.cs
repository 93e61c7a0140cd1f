/*
 * Numbers language entries: Index at 0, then five languages from CHINA at 1 to KR at 5.
 */
using System;

public enum eLanguageDataPropert : byte
{
    Index, 
    CHINA,
    TraditionalChinese,
    ENGISH,
    JP,
    KR,
}
