// Stand-in for the iTween animation library: a tween jumps to its end on the next update and sends "oncomplete".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutCubic,
    }

    enum Kind
    {
        Move,
        Rotate,
        Scale,
    }

    Kind m_Kind;
    Hashtable m_Args;
    bool m_Stopped;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    /// <summary>
    /// "position" or the last point of "path", in world space.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Move, args);
    }

    /// <summary>
    /// "rotation" as Euler angles, in world space.
    /// </summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Rotate, args);
    }

    /// <summary>
    /// "scale" as the local scale.
    /// </summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Scale, args);
    }

    /// <summary>
    /// Drops the object's running tweens where they are.
    /// </summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.Drop();
        }
    }

    // A new tween replaces a running one of the same kind on that object.
    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.m_Kind == kind)
                running.Drop();
        }
        iTween tween = target.AddComponent<iTween>();
        tween.m_Kind = kind;
        tween.m_Args = args;
    }

    // Destroy waits for the end of the frame; a dropped tween does nothing meanwhile.
    void Drop()
    {
        m_Stopped = true;
        Destroy(this);
    }

    void Update()
    {
        if (m_Stopped)
            return;
        Transform t = transform;
        switch (m_Kind)
        {
            case Kind.Move:
                if (m_Args.ContainsKey("position"))
                {
                    t.position = (Vector3)m_Args["position"];
                }
                else if (m_Args.ContainsKey("path"))
                {
                    Vector3[] path = (Vector3[])m_Args["path"];
                    if (path.Length > 0)
                        t.position = path[path.Length - 1];
                }
                break;
            case Kind.Rotate:
                t.eulerAngles = (Vector3)m_Args["rotation"];
                break;
            case Kind.Scale:
                t.localScale = (Vector3)m_Args["scale"];
                break;
        }
        Drop();
        if (m_Args.ContainsKey("oncomplete"))
            gameObject.SendMessage((string)m_Args["oncomplete"], SendMessageOptions.DontRequireReceiver);
    }
}
