using System;
using System.Collections.Generic;

namespace Xml
{
    /// <summary>
    /// Type description of one field of an XML config table, read by XmlReadWrite: the field's data
    /// type, the value type each data type maps to, and the separator of array cells.
    /// </summary>
    public class XmlSectAttb
    {
        public const string Split_Str = "&";

        public static Dictionary<eXmlDataType, Type> DataType2AttrType = new Dictionary<eXmlDataType, Type>()
        {
            { eXmlDataType.STRING, typeof(String) },
            { eXmlDataType.INT, typeof(Int32) },
            { eXmlDataType.FLOAT, typeof(Single) },
        };

        public eXmlDataType type_;
    }
}
