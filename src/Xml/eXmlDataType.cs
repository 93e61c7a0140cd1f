namespace Xml
{
    /// <summary>
    /// Data type of one field of an XML config table.
    /// </summary>
    public enum eXmlDataType : byte
    {
        STRING,
        INT,
        FLOAT,
    }
}
