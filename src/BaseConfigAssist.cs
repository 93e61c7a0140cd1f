/*
 * Fills a list with new T objects from an XML file whose document element is named root. Each
 * child of root becomes one T, and each child element of that item sets one property. The
 * element's name is turned into a byte id through root_enum's enum type. That id is looked up in
 * SectAttbDic, and a found XmlSectAttb sends the text to setValue to be converted by data type;
 * otherwise the text is stored as an Int64. Errors are logged, and only a failed load or a missing
 * or empty root returns false.
 */
using System.Reflection;
using System;
using System.Xml;
using System.Collections.Generic;
using System.Text.RegularExpressions;


public class XmlReadWrite
{
    public static bool ReadInXml<T>(System.Enum root_enum, bool IndexFromZero, ref List<T> _list, string _sPath,
       Dictionary<string, Dictionary<int, Xml.XmlSectAttb>> SectAttbDic) where T : new()
    {
        string fullpath = _sPath;
        // Create an XmlDocument object which corresponds to the XML Document.
        //
        XmlDocument _xmlDoc = new XmlDocument();
        // A null resolver keeps Load from fetching external DTDs or entities the file refers to.
        _xmlDoc.XmlResolver = null;
        try
        {
            _xmlDoc.Load(fullpath);
        }
        catch (System.Exception ex)
        {
            string strERRO = "ReadInXml Error   _xmlPath=" + fullpath;
            SDK.Lib.Logger.LogException(strERRO, ex);
            // A missing or malformed file returns false and leaves _list untouched.
            return false;
        }

        //获取根目录对象 XmlNodeList
        XmlNodeList _RootList = _xmlDoc.SelectNodes("root");
        if (_RootList.Count <= 0)
        {
            Logger.LogLine("Error_ComplierConfigXml_01   in _xmlPath=" + fullpath);
            return false;
        }

        //获取跟节点里每一个Item对象--XmlNodeList
        XmlNodeList _TRoot = _RootList.Item(0).ChildNodes;
        if (_TRoot.Count <= 0)
        {
            Logger.LogLine("Error_ComplierConfigXml_02   in _xmlPath=" + fullpath);
            return false;
        }


        for (int cnt = 0; cnt < _TRoot.Count; cnt++)
        {
            XmlNode _roottmp = _TRoot.Item(cnt);

            var _item = new T();
            // ChildNodes also counts text nodes, so an item holding only text passes this check;
            // an empty item is skipped and no T is added.
            if (_roottmp.ChildNodes.Count <= 0)
            {
                Logger.LogLine("Error_ComplierConfigXml_04  in _xmlPath=" + fullpath);
                continue;
            }

            //获取Item里的每一个standit对象--XmlNodeList
            XmlNodeList _tItemList = _TRoot[cnt].ChildNodes;
            foreach (XmlNode _tItem in _tItemList)
            {

                //逐个检索值

                Xml.XmlSectAttb attb = null;

                byte _sectId = 0;
                try
                {
                    // root_enum only supplies its type: the fields' enum, whose member each
                    // element names. A name that is no member is logged and skipped.
                    _sectId = (byte)System.Enum.Parse(root_enum.GetType(), _tItem.Name);
                }
                catch (System.Exception ex)
                {
                    string strERRO = "XmlReadWrite Error  _xmlPath=" + fullpath + "  Name:" + _tItem.Name + "  index:" + cnt;
                    SDK.Lib.Logger.LogException(strERRO, ex);
                    continue;
                }


                // After the check above, the outer key is always "root".
                if (SectAttbDic.ContainsKey(_xmlDoc.DocumentElement.Name.ToLower()))
                {
                    if (SectAttbDic[_xmlDoc.DocumentElement.Name.ToLower()].ContainsKey(_sectId))
                    {
                        attb = SectAttbDic[_xmlDoc.DocumentElement.Name.ToLower()][_sectId];
                    }
                }
                // InnerText flattens nested markup; the two-character sequence backslash n then
                // becomes a real newline.
                string value_format = _tItem.InnerText;

                value_format = value_format.Replace(@"\n", "\n");
                if (attb != null)
                {
                    setValue(_item, _sectId, attb, value_format);
                }
                else
                {
                    // Without an attribute entry, T needs a writable property named as the element
                    // that accepts a long; "12" stores 12L.
                    _item.GetType().GetProperty(_tItem.Name).SetValue(_item, System.Convert.ToInt64(value_format), null);
                }
            }

            // The item is added even when some of its fields were skipped.
            _list.Add(_item);
        }

        return true;
    }

    /// <summary>
    /// 将值设置给对象的对应属性。枚举值非法时写警告日志
    /// </summary>
    static void setValue(System.Object targetObj_, byte sectID_, Xml.XmlSectAttb attb_, string inner)
    {
        // The enum type comes from the runtime type of the target's Index value; the id is parsed
        // into it and the member's name picks the property. If no member has that value, the name
        // is the digits, no property matches, and the method returns.
        PropertyInfo pi = targetObj_.GetType().GetProperty(System.Enum.Parse(targetObj_.GetType().GetProperty("Index").GetValue(targetObj_, null).GetType(), ""+sectID_).ToString());
        if (pi == null || !pi.CanWrite)
            return;

        Type attbType = Xml.XmlSectAttb.DataType2AttrType[attb_.type_];
        if (attbType.IsEnum)
        {
            try
            {
                pi.SetValue(targetObj_, System.Enum.Parse(pi.PropertyType, inner), null);
                return;
            }
            catch (System.Exception e)
            {
                // A bad enum name leaves the property at its prior value.
                LoggerHelper.Warning("enum value parse error" + e.Message);
                return;
            }
        }
        else
            switch (attb_.type_)
            {
                case Xml.eXmlDataType.STRING:
                    {
                        Type ConvertType = Xml.XmlSectAttb.DataType2AttrType[attb_.type_];
                        if (ConvertType == typeof(String))
                        {
                            // The text <tablist> stands for an empty string.
                            if (inner == "<tablist>")
                                inner = string.Empty;

                            pi.SetValue(targetObj_, inner, null);
                        }
                        else if (ConvertType == typeof(String[]))
                            pi.SetValue(targetObj_, Regex.Split(inner, Xml.XmlSectAttb.Split_Str), null);
                        else
                            LoggerHelper.Error("STRING error here");
                        break;
                    }
                case Xml.eXmlDataType.INT:
                    {
                        Type ConvertType = Xml.XmlSectAttb.DataType2AttrType[attb_.type_];
                        if (ConvertType == typeof(Int32))
                            pi.SetValue(targetObj_, System.Convert.ToInt32(inner, 10), null);
                        else if (ConvertType == typeof(Int32[]))
                            pi.SetValue(targetObj_, System.Array.ConvertAll(Regex.Split(inner, Xml.XmlSectAttb.Split_Str), int.Parse), null);
                        else
                            LoggerHelper.Error("INT error here");
                        break;
                    }
                case Xml.eXmlDataType.FLOAT:
                    {
                        Type ConvertType = Xml.XmlSectAttb.DataType2AttrType[attb_.type_];
                        // Convert.ToSingle and Single.Parse both read the decimal separator from
                        // the current culture.
                        if (ConvertType == typeof(Single))
                            pi.SetValue(targetObj_, System.Convert.ToSingle(inner), null);
                        else if (ConvertType == typeof(Single[]))
                            pi.SetValue(targetObj_, System.Array.ConvertAll(Regex.Split(inner, Xml.XmlSectAttb.Split_Str), Single.Parse), null);
                        else
                            LoggerHelper.Error("FLOAT error here");
                        break;
                    }
                default:
                    {
                        LoggerHelper.Error("unknow DataType:" + attb_.type_);
                        break;
                    }
            }
    }
}
/// <summary>
/// Callbacks that carry only a success flag.
/// </summary>
public delegate void OnReadWriteFinish(bool res);
public delegate void OnWriteInDB(bool res);
