// Stand-in for Unity's navigation (NavMesh, NavMeshAgent, NavMeshPath, NavMeshHit) on a flat open ground at y = 0:
// paths are straight lines and an agent moves its transform toward its destination each frame.
using System;

namespace UnityEngine
{
    public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public int mask { get; set; }
        public bool hit { get; set; }
    }

    public struct NavMeshTriangulation
    {
        public Vector3[] vertices;
        public int[] indices;
        public int[] layers;
    }

    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];
        internal NavMeshPathStatus m_Status = NavMeshPathStatus.PathInvalid;
        public Vector3[] corners { get { return (Vector3[])m_Corners.Clone(); } }
        public NavMeshPathStatus status { get { return m_Status; } }
        public void ClearCorners() { m_Corners = new Vector3[0]; m_Status = NavMeshPathStatus.PathInvalid; }
        public int GetCornersNonAlloc(Vector3[] results) { int n = Math.Min(results.Length, m_Corners.Length); Array.Copy(m_Corners, results, n); return n; }
    }

    public sealed class NavMesh
    {
        public const int AllAreas = -1;
        /// <summary>Half the side of the open ground square, in world units.</summary>
        internal const float GroundExtent = 10000f;

        static Vector3 OnGround(Vector3 p) { return new Vector3(p.x, 0f, p.z); }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            Vector3 p = OnGround(sourcePosition);
            float d = Math.Abs(sourcePosition.y);
            hit = new NavMeshHit();
            if (d > maxDistance || Math.Abs(p.x) > GroundExtent || Math.Abs(p.z) > GroundExtent) return false;
            hit.position = p; hit.normal = Vector3.up; hit.distance = d; hit.mask = 1; hit.hit = true;
            return true;
        }
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.m_Corners = new[] { OnGround(sourcePosition), OnGround(targetPosition) };
            path.m_Status = NavMeshPathStatus.PathComplete;
            return true;
        }
        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = OnGround(targetPosition), normal = Vector3.up, distance = Vector3.Distance(sourcePosition, targetPosition), mask = 1 };
            return false;
        }
        public static NavMeshTriangulation CalculateTriangulation()
        {
            float e = GroundExtent;
            return new NavMeshTriangulation
            {
                vertices = new[] { new Vector3(-e, 0, -e), new Vector3(-e, 0, e), new Vector3(e, 0, e), new Vector3(e, 0, -e) },
                indices = new[] { 0, 1, 2, 0, 2, 3 },
                layers = new[] { 0, 0 }
            };
        }
    }

    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 m_Destination;
        bool m_HasPath, m_Stopped;
        Vector3 m_Velocity;

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float baseOffset { get; set; }
        public int avoidancePriority { get; set; } = 50;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public bool autoBraking { get; set; } = true;
        public bool autoRepath { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public int walkableMask { get; set; } = NavMesh.AllAreas;
        public int areaMask { get { return walkableMask; } set { walkableMask = value; } }
        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }
        /// <summary>
        /// pathPending is always false and pathStatus always PathComplete, because SetDestination
        /// sets the path at once. In Unity, pathPending can stay true for a while after
        /// SetDestination while the path is computed.
        /// </summary>
        public bool pathPending { get { return false; } }
        public bool hasPath { get { return m_HasPath; } }
        public bool isStopped { get { return m_Stopped; } set { m_Stopped = value; } }
        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        /// <summary>
        /// velocity set here is only stored, never used to move the agent, and the next EngineTick
        /// overwrites it. In Unity, setting velocity steers the agent directly.
        /// </summary>
        public Vector3 desiredVelocity { get { return m_HasPath && !m_Stopped ? (Flat(m_Destination - transform.position)).normalized * speed : Vector3.zero; } }
        public Vector3 nextPosition { get { return transform.position; } set { transform.position = value; } }
        public Vector3 steeringTarget { get { return m_HasPath ? m_Destination : transform.position; } }
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
        public NavMeshPath path
        {
            get { NavMeshPath p = new NavMeshPath(); if (m_HasPath) NavMesh.CalculatePath(transform.position, m_Destination, NavMesh.AllAreas, p); return p; }
            set { if (value != null && value.m_Corners.Length > 0) SetDestination(value.m_Corners[value.m_Corners.Length - 1]); }
        }
        public float remainingDistance { get { return m_HasPath ? Flat(m_Destination - transform.position).magnitude : 0f; } }
        public Vector3 destination
        {
            get { return m_HasPath ? m_Destination : transform.position; }
            set { SetDestination(value); }
        }
        static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0f, v.z); }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = new Vector3(target.x, transform.position.y, target.z);
            m_HasPath = true; m_Stopped = false;
            return true;
        }
        public bool SetPath(NavMeshPath p) { path = p; return m_HasPath; }
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath p) { return NavMesh.CalculatePath(transform.position, targetPosition, NavMesh.AllAreas, p); }
        public void Stop() { m_Stopped = true; m_Velocity = Vector3.zero; }
        public void Stop(bool stopUpdates) { Stop(); }
        public void Resume() { m_Stopped = false; }
        public void ResetPath() { m_HasPath = false; m_Velocity = Vector3.zero; }
        /// <summary>
        /// Warp always returns true. In Unity it returns false when the position cannot be placed
        /// on the NavMesh.
        /// </summary>
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; m_HasPath = false; m_Velocity = Vector3.zero; return true; }
        public void Move(Vector3 offset) { transform.position += Flat(offset); }
        // the open ground has no edges between here and the target
        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit) { return NavMesh.Raycast(transform.position, targetPosition, out hit, walkableMask); }
        public bool SamplePathPosition(int areaMask, float maxDistance, out NavMeshHit hit)
        {
            return NavMesh.SamplePosition(transform.position, out hit, maxDistance, areaMask);
        }

        internal override bool HasEngineTick { get { return true; } }
        /// <summary>
        /// From the first tick the agent moves at full speed, ignoring acceleration, autoBraking,
        /// radius and avoidance, whereas a Unity agent speeds up, brakes near the goal and steers
        /// around other agents.
        /// </summary>
        internal override void EngineTick()
        {
            if (!m_HasPath || m_Stopped) { m_Velocity = Vector3.zero; return; }
            Transform t = transform;
            Vector3 to = Flat(m_Destination - t.position);
            float dist = to.magnitude;
            if (dist <= Math.Max(stoppingDistance, 1e-3f)) { m_Velocity = Vector3.zero; if (dist <= 1e-3f) m_HasPath = false; return; }
            float step = Math.Min(speed * Time.deltaTime, dist - stoppingDistance > 0 ? dist - stoppingDistance : dist);
            Vector3 dir = to / dist;
            m_Velocity = dir * speed;
            if (updatePosition) t.position += dir * step;
            if (updateRotation) t.rotation = Quaternion.RotateTowards(t.rotation, Quaternion.LookRotation(dir), angularSpeed * Time.deltaTime);
        }
    }
}
