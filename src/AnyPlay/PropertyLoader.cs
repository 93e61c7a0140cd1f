using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace AnyPlay
{
    /// <summary>
    /// An enum-keyed data table, read from a TextAsset under Resources (src/Resources/Data/*.txt):
    /// tab-separated text, the first line the column names (members of T), then one row per record.
    /// Each row becomes a Property&lt;T&gt; holding its cells as text under the member its column is
    /// named after (columns named after no member are skipped), stored under the int in the key
    /// column. Rows keep the file's order in GetDictionary.
    /// </summary>
    public class PropertyLoader<T>
    {
        private Dictionary<int, Property<T>> m_dicProperty = new Dictionary<int, Property<T>>();

        /// <summary>
        /// strPath is given as the file's path under Resources, extension included
        /// ("Data/Player.txt"); Resources.Load is given it without the extension, as Unity wants.
        /// eKeyColumn names the column that holds each row's key (the first one in every table).
        /// False when the asset is missing or has no column of that name.
        /// </summary>
        public bool LoadProperty(string strPath, T eKeyColumn)
        {
            string strRes = strPath;
            int nDot = strRes.LastIndexOf('.');
            if (nDot > strRes.LastIndexOf('/'))
                strRes = strRes.Substring(0, nDot);

            TextAsset asset = Resources.Load(strRes, typeof(TextAsset)) as TextAsset;
            if (asset == null)
            {
                LogManager.LogError("PropertyLoader: no table " + strPath);
                return false;
            }
            return LoadText(asset.text, eKeyColumn);
        }

        private bool LoadText(string strText, T eKeyColumn)
        {
            string[] arrLine = strText.Split('\n');
            int nLine = 0;
            while (nLine < arrLine.Length && arrLine[nLine].Trim().Length == 0)
                ++nLine;
            if (nLine == arrLine.Length)
                return false;

            string[] arrName = arrLine[nLine].TrimEnd('\r').Split('\t');
            int[] arrColumn = new int[arrName.Length];
            int nKeyCell = -1;
            int nKeyColumn = Convert.ToInt32(eKeyColumn);
            for (int i = 0; i < arrName.Length; ++i)
            {
                string strName = arrName[i].Trim();
                arrColumn[i] = -1;
                if (strName.Length > 0 && Enum.IsDefined(typeof(T), strName))
                    arrColumn[i] = Convert.ToInt32(Enum.Parse(typeof(T), strName));
                if (arrColumn[i] == nKeyColumn && nKeyCell < 0)
                    nKeyCell = i;
            }
            if (nKeyCell < 0)
            {
                LogManager.LogError("PropertyLoader: no key column " + eKeyColumn);
                return false;
            }

            for (++nLine; nLine < arrLine.Length; ++nLine)
            {
                string strLine = arrLine[nLine].TrimEnd('\r');
                if (strLine.Trim().Length == 0)
                    continue;
                string[] arrCell = strLine.Split('\t');
                int nKey;
                if (nKeyCell >= arrCell.Length ||
                    !int.TryParse(arrCell[nKeyCell].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out nKey))
                {
                    LogManager.LogWarning("PropertyLoader: row without a key: " + strLine);
                    continue;
                }

                Property<T> property = new Property<T>();
                for (int i = 0; i < arrCell.Length && i < arrColumn.Length; ++i)
                {
                    if (arrColumn[i] >= 0)
                        property.SetVal<string>(arrColumn[i], arrCell[i]);
                }
                m_dicProperty[nKey] = property;
            }
            return true;
        }

        /// <summary>
        /// The row stored under nId, or null.
        /// </summary>
        public Property<T> GetProperty(int nId)
        {
            Property<T> property;
            m_dicProperty.TryGetValue(nId, out property);
            return property;
        }

        public Dictionary<int, Property<T>> GetDictionary()
        {
            return m_dicProperty;
        }
    }
}
