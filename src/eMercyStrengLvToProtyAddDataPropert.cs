/*
 * Numbers two entries as bytes: Index at 0 and PropertyAdd at 1.
 */
using System;

public enum eMercyStrengLvToProtyAddDataPropert : byte
{
    Index,    
    PropertyAdd
}
