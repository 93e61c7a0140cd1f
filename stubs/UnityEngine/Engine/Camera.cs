// Stand-in for UnityEngine.Camera: keeps its settings and converts points between world, viewport and screen
// with a plain perspective / orthographic projection; nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Camera projects through its transform's position and rotation, flipping z so that the camera
    /// looks down negative z, as in Unity. Its aspect comes from rect times screen size unless set.
    /// main returns the first scene camera tagged MainCamera, else the first one found without a
    /// UICamera component.
    /// </summary>
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public bool hdr { get; set; }

        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
            set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        float m_Aspect = -1f;
        public float aspect
        {
            get { if (m_Aspect > 0f) return m_Aspect; Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
            set { m_Aspect = value; }
        }
        public void ResetAspect() { m_Aspect = -1f; }

        public static Camera main
        {
            get
            {
                Camera fallback = null;
                foreach (Object o in EngineHost.FindSceneObjects(typeof(Camera), true))
                {
                    Camera c = (Camera)o;
                    if (c.gameObject.tag == "MainCamera") return c;
                    // View files carry no tags: an untagged scene camera that is not NGUI's stands in for the tagged one.
                    if (fallback == null && c.gameObject.GetComponent("UICamera") == null) fallback = c;
                }
                return fallback;
            }
        }
        /// <summary>
        /// Always the main camera here, whereas in Unity current is the camera now rendering and
        /// null outside rendering.
        /// </summary>
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return Array.ConvertAll(EngineHost.FindSceneObjects(typeof(Camera), true).ToArray(), o => (Camera)o); } }
        public static int allCamerasCount { get { return allCameras.Length; } }

        Matrix4x4 CamToWorld { get { return Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one); } }
        public Matrix4x4 cameraToWorldMatrix { get { return CamToWorld * Matrix4x4.Scale(new Vector3(1, 1, -1)); } }
        /// <summary>
        /// This setter and the projectionMatrix setter ignore their value, so custom matrices have
        /// no effect, whereas Unity uses them until reset.
        /// </summary>
        public Matrix4x4 worldToCameraMatrix { get { return Matrix4x4.Scale(new Vector3(1, 1, -1)) * CamToWorld.inverse; } set { } }
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (orthographic) { float h = orthographicSize, w = h * aspect; return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane); }
                return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
            set { }
        }
        public void ResetProjectionMatrix() { }

        float HalfH(float depth) { return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f); }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = CamToWorld.inverse.MultiplyPoint3x4(p);
            float d = orthographic ? 1f : l.z;
            if (!orthographic && Math.Abs(d) < 1e-6f) d = 1e-6f;
            float hh = orthographic ? orthographicSize : HalfH(1f) * d, hw = hh * aspect;
            return new Vector3((l.x / hw + 1f) * 0.5f, (l.y / hh + 1f) * 0.5f, l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = HalfH(v.z), hw = hh * aspect;
            Vector3 l = new Vector3((v.x * 2f - 1f) * hw, (v.y * 2f - 1f) * hh, v.z);
            return CamToWorld.MultiplyPoint3x4(l);
        }
        public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s)
        {
            Rect r = pixelRect;
            return new Vector3(r.width != 0f ? (s.x - r.x) / r.width : 0f, r.height != 0f ? (s.y - r.y) / r.height : 0f, s.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            if (orthographic) return new Ray(near, transform.forward);
            return new Ray(near, near - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }

        /// <summary>
        /// Renders nothing, whereas Unity draws the camera's view on each call.
        /// </summary>
        public void Render() { }
        public void RenderWithShader(Shader shader, string tag) { }
        public void SetReplacementShader(Shader shader, string tag) { }
        public void ResetReplacementShader() { }
    }
}
