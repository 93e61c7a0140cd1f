/*
 * Precomputes the cos and sin of each whole degree, scaled by each whole radius from 0 to
 * MAX_RANGE, and ARtoXY answers polar-to-Cartesian conversions from that table. InitINT fills the
 * table once; until then both tables hold zeros.
 */
using System;
using System.Timers;

using UnityEngine;

using AnyPlay;
using GameDef;

public class GFunc
{

    public static int MAX_RANGE = 20;
    public static float[,] ARtoX = new float[360, MAX_RANGE + 1];
    public static float[,] ARtoY = new float[360, MAX_RANGE + 1];

	public static bool g_InitINT = false;
	
	private static void IntARtoXY(float A, float R, ref float X, ref float Y)
	{
		float fA = A;
		float fR = R;
		
		fA = fA * (float)Math.PI / 180F;
		
		float x1 = (float)Math.Cos(fA) * fR;
		float y1 = (float)Math.Sin(fA) * fR;
		
		X = x1;
		Y = y1;
	}
	
	public static void InitINT()
	{
		if (!g_InitINT)
		{
			g_InitINT = true;
			
            for (int A = 0; A < 360; A++)
            {
                for (int R = 0; R <= MAX_RANGE; R++)
                {
                    IntARtoXY(A, R, ref ARtoX[A, R], ref ARtoY[A, R]);
                }
            }
		}
	}
	
    public static bool Equal(float A, float B)
    {
        return Math.Abs(A - B) < 0.00001f;
    }

    public static void ARtoXY(float A, float R, ref float X, ref float Y)
    {
        // Wraps A into 0-360, then truncates A and R and caps R at MAX_RANGE: A -30.5 with R 7.9
        // reads entry [329, 7].
        A = A % 360;
        if (A < 0)
        {
            A = 360 + A;
        }

        R = Mathf.Min(R, MAX_RANGE);
        X = ARtoX[(int)A, (int)R];
        Y = ARtoY[(int)A, (int)R];
    }
	
	private static void XYtoAR(float X, float Y, 
	                           ref float A, ref float R)
	{
		
	}
}
