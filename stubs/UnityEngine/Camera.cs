// Stand-in for UnityEngine.Camera: a camera's settings; points project with a plain perspective onto the screen.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // The camera rendering now: taken as the scene's "Main Camera".
        public static Camera current { get { GameObject go = GameObject.Find("Main Camera"); return go != null ? go.GetComponent<Camera>() : null; } }

        // World to camera space (camera looks down -z in that space, as in Unity).
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Matrix4x4 flip = Matrix4x4.identity;
                flip.m22 = -1f;
                return flip * Inverse(transform);
            }
        }

        static Matrix4x4 Inverse(Transform t)
        {
            Quaternion inv = Quaternion.Inverse(t.rotation);
            Vector3 p = inv * -t.position;
            return Matrix4x4.TRS(p, inv, Vector3.one);
        }

        // Pixels per world unit at distance 1 in front of the camera.
        float Focal { get { return Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float z = v.z == 0f ? 1e-5f : v.z;
            return new Vector3(Screen.width / 2f + v.x * Focal / z, Screen.height / 2f + v.y * Focal / z, v.z);
        }

        // position.z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float z = position.z;
            Vector3 v = new Vector3((position.x - Screen.width / 2f) * z / Focal, (position.y - Screen.height / 2f) * z / Focal, z);
            return transform.position + transform.rotation * v;
        }
    }
}
