/*
 * Static helpers for UI text and colour, hashtable building and 3D maths. It covers colour-tagging
 * formatted text, 0–255 colours, label effects, key/value hashtables, ground raycasts, axis
 * rotations and signed angles around an axis.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text.RegularExpressions;

public class Utility
{
	public Utility ()
	{
	}

    /// <summary>
    /// Localises and formats text, then wraps the first regex match after each parameter in that
    /// parameter's colour tag and "[-]". For example, "Get {0} gold" with 50, the pattern \d+ and
    /// "[ff0000]" gives "Get [ff0000]50[-] gold". color_str needs at least as many entries as
    /// dyn_params.
    /// </summary>
    public static string FormatColorString(string text, string[] color_str, string reg_str = "", params object[] dyn_params)
    {        
        DataManager.GetSingel().AdaptationLabelLanguage(ref text);

        text = string.Format(text, dyn_params);

        Regex reg = new Regex(reg_str);

        string[] str_lst = new string[dyn_params.Length];

        string temp = string.Empty;

        for (int i = 0; i < dyn_params.Length; ++i)
        {
            Match m = reg.Match(text);

            if (m.Success)
            {
                temp = text.Substring(0, m.Index);

                temp += color_str[i];

                temp += text.Substring(m.Index, m.Length);

                temp += "[-]";

                str_lst[i] = temp;

                // Matching continues after the previous match, so each parameter colours the next
                // occurrence.
                text = text.Substring(m.Index + m.Length);
            }
        }

        temp = string.Empty;

        for (int i = 0; i < str_lst.Length; ++i)
        {
            temp += str_lst[i];
        }

        if (false == string.IsNullOrEmpty(text))
        {
            temp += text;
        }

        return temp;
    }

    /// <summary>
    /// Scales 0–255 channels to Unity's 0–1 range. For example, 255 gives 1 and 128 gives about
    /// 0.502.
    /// </summary>
    public static Color DecimalToColor(int R, int G, int B, int A = 255)
    {
        float v = 1 / 255.0f;

        return new Color(R * v, G * v, B * v, A * v);
    }

    public static void FontOutLine(UILabel lab, Color effect_color, Vector2 dist, UILabel.Effect style = UILabel.Effect.None)
    {
        lab.effectColor = effect_color;

        lab.effectStyle = style;

        lab.effectDistance = dist;
    }

    public static void FontGradient(UILabel lab, bool apply_gradient, Color top, Color bottom)
    {
        lab.applyGradient = apply_gradient;

        lab.gradientTop = top;

        lab.gradientBottom = bottom;
    }
    
    /// <summary>
    /// Pairs arguments as key, value, key, value. An odd count logs an error and returns null. A
    /// repeated key makes Hashtable.Add throw.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hashTable = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0) {
            Debug.LogError("Hash requires an even number of arguments!");
            return null;
        } else {
            int i = 0;
            while (i < args.Length - 1) {
                hashTable.Add(args[i], args[i + 1]);
                i += 2;
            }
            return hashTable;
        }
    }	

    /// <summary>
    /// Casts a ray down from y = 1000 at the same x and z, and returns the hit point. With no hit,
    /// the input position is returned with its original y.
    /// </summary>
    public static Vector3 GetGroundPoint(Vector3 pos)
    {
        Vector3 result = pos;
        
        pos.y = 1000;
        RaycastHit hit;

        bool bRayCast = Physics.Raycast(pos, Vector3.down, out hit);

        if (bRayCast)
        {
            result = hit.point;
        }
        else
        { 
            pos.y = 1; 
        }

        return result;
    }

    /// <summary>
    /// Builds a quaternion from an angle in degrees about an axis. The axis must have unit length
    /// for a unit quaternion. For example, 90 about up gives (0, 0.707, 0, 0.707).
    /// </summary>
    public static Quaternion Rotation(float val, Vector3 axis)
    { 
        float __val = (val * 0.5f) * Mathf.Deg2Rad;

        Vector3 __n = Mathf.Sin(__val) * axis;

        return new Quaternion(__n.x, __n.y, __n.z, Mathf.Cos(__val));
    }

    /// <summary>
    /// Measures the signed angle between two directions after removing their components along the
    /// axis. For example, forward to right about up gives +90, because the cross product points
    /// along up. Mathf.Sign(0) is 1, so a zero cross product gives a positive result.
    /// </summary>
    public static float AxisAngle(Vector3 src, Vector3 dst, Vector3 axis)
    {
        src.Normalize();

        dst.Normalize();

        Vector3 v0 = src - Vector3.Project(src, axis);

        Vector3 v1 = dst - Vector3.Project(dst, axis);

        float res = Vector3.Angle(v0, v1);

        res *= Mathf.Sign(Vector3.Dot(axis, Vector3.Cross(v0, v1)));

        return res;
    }
}
