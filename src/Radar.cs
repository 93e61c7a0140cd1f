/*
 * Places a role's marker on a map drawn around a pivot transform. ComputeRoleInfo gets the role's
 * direction as seen by the camera through RelDir, and its distance from the main role through
 * ComputeDistInMap. Roles within m_fRadius of the main role are placed at the pivot plus that
 * direction scaled by the distance. Farther roles are pushed out to where a ray from the pivot
 * meets the four border planes set in Init.
 */
using System;
using UnityEngine;
using AnyPlay;
using ProtoBuf;

public class Radar
{
    /// <summary>
    /// Bit flags, so ComputeOutSideCoord can record every border plane a ray hits in one value.
    /// </summary>
    public enum PlaneSelect
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8
    }

    public float m_fTexScale;
    public float m_fRadius;
    public Camera m_Camera = null;

    public Plane m_Left;
    public Plane m_Right;
    public Plane m_Top;
    public Plane m_Bottom;

    /// <summary>
    /// Builds the four border planes through the given transforms; the right and bottom normals are
    /// negated so each opposite pair faces in opposite directions.
    /// </summary>
    public void Init(Transform left, Transform right, Transform top, Transform bottom, float radius, float tex_scale, Camera cam)
    {
        m_Left = new Plane(left.right, left.position);
        m_Right = new Plane(-right.right, right.position);
        m_Top = new Plane(top.up, top.position);
        m_Bottom = new Plane(-bottom.up, bottom.position);
        m_fRadius = radius;
        m_fTexScale = tex_scale;
        m_Camera = cam;
    }

    public void OnDestroy()
    {
        m_Camera = null;
    }

    #region Copy
    /// <summary>
    /// World-to-view matrix looking from pos toward aim: its rows hold the x, y and z axes, with z
    /// pointing back from aim to pos, multiplied by a translation by -pos.
    /// </summary>
    Matrix4x4 LocalMatrix(Vector3 aim, Vector3 pos)
    {
        Vector3 zaxis = (aim - pos) * -1;
        zaxis.Normalize();
        Vector3 xaxis = Vector3.Cross(zaxis, Vector3.up);
        xaxis.Normalize();
        Vector3 yaxis = Vector3.Cross(xaxis, zaxis);
        Matrix4x4 orientation_matrix = Matrix4x4.identity; //your orientation matrix
        orientation_matrix.SetRow(0, xaxis);
        orientation_matrix.SetRow(1, yaxis);
        orientation_matrix.SetRow(2, zaxis);
        orientation_matrix[3, 3] = 1;
        Matrix4x4 inv_position = Matrix4x4.identity; //inverse tran matrix:
        inv_position.SetColumn(3, pos * -1);
        inv_position[3, 3] = 1;
        Matrix4x4 local_matrix = orientation_matrix * inv_position;
        return local_matrix;
    }
    /// <summary>
    /// Both points go into the camera's view frame and the depth difference is discarded, leaving a
    /// unit direction in the view plane; equal points give a zero vector.
    /// </summary>
    Vector3 RelDir(Vector3 main, Vector3 other, Vector3 pos)
    {
        Matrix4x4 local_matrix = LocalMatrix(main, pos);
        main = local_matrix.MultiplyPoint3x4(main);
        other = local_matrix.MultiplyPoint3x4(other);
        Vector3 dir = other - main;
        dir.z = 0;
        return dir.normalized;
    }
    /// <summary>
    /// Moves pos into the main role's local space, then turns local z into y so forward distance
    /// reads as upward on the map. A local (0,0,3) becomes (0,3,0) before the pivot's world matrix
    /// is applied and the distance to the pivot is taken.
    /// </summary>
    float ComputeDistInMap(Matrix4x4 local_matrix, Matrix4x4 world_matrix, Vector3 pos, Vector3 center)
    {
        Vector3 tmp_pos = local_matrix.MultiplyPoint3x4(pos);


        tmp_pos.y = tmp_pos.z;
        tmp_pos.z = 0;

        Vector3 world_pos = world_matrix.MultiplyPoint3x4(tmp_pos);


        float dist = Vector3.Distance(world_pos, center);
        return dist;
    }

    public void ComputeRoleInfo(ref CampaignMapSys.MapRole map_role, Transform main_trans, Transform role_trans, Transform pivot)
    {

        if (main_trans && role_trans != null && m_Camera != null)
        {

            Vector3 dir = RelDir(main_trans.position, role_trans.position, m_Camera.transform.position);
            
            float in_map_dist = ComputeDistInMap(main_trans.worldToLocalMatrix, pivot.localToWorldMatrix, role_trans.position, pivot.position);

            float radiu = m_fRadius;
            float fDirX = Vector3.Dot(dir, Vector3.right);
            // Directions whose x component is within 0.1 of ±0.707, such as (0.707, 0.707), widen
            // the radius by sqrt(2), so a radius of 10 becomes about 14.14.
            if (Mathf.Abs(Mathf.Abs(fDirX) - 0.707f) < 0.1f)
                radiu = Mathf.Sqrt(m_fRadius * m_fRadius * 2);
            float dist = Vector3.Distance(main_trans.position, role_trans.position);
            // Inside or outside is judged by world distance, not by the scaled map distance.
            map_role.m_bInner = (dist < radiu) ? true : false;


            if (map_role.m_bInner)
                map_role.m_vPos = (pivot.position + dir * in_map_dist * m_fTexScale);
            else
            {

                map_role.m_vPos = ComputeOutSideCoord(main_trans, role_trans, pivot, dir);

            }
        }
    }


    /// <summary>
    /// Returns a hit only in front of the ray's origin. A ray parallel to the plane, or one meeting
    /// it behind or at the origin, leaves point at zero and returns false.
    /// </summary>
    bool GetPoint(Plane plane, Ray ray, out Vector3 point)
    {

        point = Vector3.zero;
        float distanceToIntersection;
        float cos_val = Vector3.Dot(plane.normal, ray.direction);
        if (cos_val == 0)
            return false;
        if (plane.Raycast(ray, out distanceToIntersection))
        {
            if (distanceToIntersection > 0)
            {
                point = ray.GetPoint(distanceToIntersection);
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// Pairs of planes are tested before single planes; a pair combines its two hits with Min or
    /// Max per axis and takes z from the side plane. With a left hit at (-5,2,0) and a top hit at
    /// (-3,4,0) the result is (-3,2,0). No hit at all logs a warning and returns the zero vector.
    /// </summary>
    Vector3 ComputeOutSideCoord(Transform main_player, Transform other, Transform pivot, Vector3 dir)
    {
        Ray ray = new Ray(pivot.position, dir);
        Vector3 point_b, point_r, point_t, point_l;
        point_b = point_r = point_t = point_l = Vector3.zero;

        PlaneSelect select = PlaneSelect.None;

        if (GetPoint(m_Left, ray, out point_l))
            select |= PlaneSelect.Left;
        if (GetPoint(m_Right, ray, out point_r))
            select |= PlaneSelect.Right;
        if (GetPoint(m_Top, ray, out point_t))
            select |= PlaneSelect.Top;
        if (GetPoint(m_Bottom, ray, out point_b))
            select |= PlaneSelect.Bottom;
        float tmp_x, tmp_y, tmp_z;
        tmp_z = tmp_x = tmp_y = 0;
        if ((select & PlaneSelect.Left) == PlaneSelect.Left && (select & PlaneSelect.Top) == PlaneSelect.Top)
        {
            tmp_x = Mathf.Max(point_l.x, point_t.x);
            tmp_y = Mathf.Min(point_l.y, point_t.y);
            tmp_z = point_l.z;

        }
        else if ((select & PlaneSelect.Left) == PlaneSelect.Left && (select & PlaneSelect.Bottom) == PlaneSelect.Bottom)
        {
            tmp_x = Mathf.Max(point_l.x, point_b.x);
            tmp_y = Mathf.Max(point_l.y, point_b.y);
            tmp_z = point_l.z;

        }
        else if ((select & PlaneSelect.Right) == PlaneSelect.Right && (select & PlaneSelect.Top) == PlaneSelect.Top)
        {
            tmp_x = Mathf.Min(point_r.x, point_t.x);
            tmp_y = Mathf.Min(point_r.y, point_t.y);
            tmp_z = point_r.z;

        }
        else if ((select & PlaneSelect.Right) == PlaneSelect.Right && (select & PlaneSelect.Bottom) == PlaneSelect.Bottom)
        {
            tmp_x = Mathf.Min(point_r.x, point_b.x);
            tmp_y = Mathf.Max(point_r.y, point_b.y);
            tmp_z = point_r.z;

        }
        else if ((select & PlaneSelect.Top) == PlaneSelect.Top)
        {
            tmp_x = point_t.x;
            tmp_y = point_t.y;
            tmp_z = point_t.z;

        }
        else if ((select & PlaneSelect.Bottom) == PlaneSelect.Bottom)
        {
            tmp_x = point_b.x;
            tmp_y = point_b.y;
            tmp_z = point_b.z;

        }
        else if ((select & PlaneSelect.Left) == PlaneSelect.Left)
        {
            tmp_x = point_l.x;
            tmp_y = point_l.y;
            tmp_z = point_l.z;

        }
        else if ((select & PlaneSelect.Right) == PlaneSelect.Right)
        {
            tmp_x = point_r.x;
            tmp_y = point_r.y;
            tmp_z = point_r.z;

        }
        else
        {
            LogManager.LogWarning("算法错误=------>");
        }
        return new Vector3(tmp_x, tmp_y, tmp_z);
    }
    #endregion
}
