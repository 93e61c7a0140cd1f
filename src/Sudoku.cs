/*
 * Generates grid positions around a center and random distinct cell indices for a 3x3 layout;
 * CreateSquared and CreateSquaredLocal share InternalComputer and differ only in the added world
 * position.
 */
using System.Collections.Generic;
using AnyPlay;
using UnityEngine;

public class Sudoku
{
    private const int g_iAryLen = 9;
    private const int g_iRowLen = 3;
    private const int g_iMidNum = 4;


    static int [] m_aryRowPos = new int[]  {0,1,2};
    static int [] m_aryPos = new int[] { 0, 1, 2, 3, 4, 5, 6,7,8 };
    static List<int> m_lstRandPos = new List<int>();

	/// <summary>
	/// Output is fixed at 9 entries, so row*col must stay at most 9. Each row steps x by space
	/// starting from -1, and each column steps z down starting from 1: a 3x3 grid with space 1
	/// spans x from -1 to 1 and z from 1 to -1.
	/// </summary>
	private static Vector3[] InternalComputer(int col,int row,Vector3 offset_center,Vector3 pos,float space)
	{
		int in_value=-1;
		int out_value = -1;
		Vector3[] poss = new Vector3[9];


		for (int i = 0; i != row; i++)
		{
			out_value = 1;
			for (int j = 0; j != col; j++)
			{
				poss[i * col + j].x = in_value * space + offset_center.x +pos.x;
				poss[i * col + j].y = 0 + offset_center.y + pos.y;
				poss[i * col + j].z = out_value-- * space + offset_center.z + pos.z;
			}
			in_value++;
		}

		return poss;

	}
    /// <summary>
    /// 创建正方体法，当在平移缩放情景下不能使用
    /// </summary>
    public static Vector3[] CreateSquaredLocal(int col, int row,Vector3 offset_center,float space = 1f)
    {
		return InternalComputer(col, row, offset_center, Vector3.zero, space);


    }

	public static Vector3[] CreateSquared(Vector3 pos, int col, int row,Vector3 offset_center,float space = 1f)
    {

		return InternalComputer(col, row, offset_center, pos, space);
    }

    /// <summary>
    /// Draws len distinct indices. When select is true it draws from 0-8, caps len at 8 and redraws
    /// index 4; otherwise it draws from 0-2 and caps len at 3.
    /// </summary>
    public static void GeneratorGridPos(out int[] pos, int len, bool select)
    {
        int max_len = select? g_iAryLen - 1:g_iRowLen;
       
        if (len > max_len)//数组越界
            len = max_len;
        int tmp = -1;
        m_lstRandPos.Clear();
        m_lstRandPos.AddRange(select ? m_aryPos : m_aryRowPos);
        pos = new int[len];
        for (int i=0;i != len;++i)
        {
            tmp = Random.Range(0, m_lstRandPos.Count);
            if (select && m_lstRandPos[tmp] == g_iMidNum)
            {
                --i;
                continue;
            }
            pos[i] = m_lstRandPos[tmp];
            m_lstRandPos.RemoveAt(tmp);

        }
    }
}
