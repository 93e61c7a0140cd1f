/*
 * Numbers eight hurt text entries as bytes, from Index at 0 to Alpha at 7.
 */
using System;
public enum eHurtBloodDataPropert : byte
{
    Index,
    Time,
    Pos_x,
    Pos_y,
    TextSize,
    Scale_X,    
    Scale_y,
    Alpha
}
