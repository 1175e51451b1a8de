// Stand-in for the HyperGlyph gesture recognizer plug-in: it records the stroke and recognises no glyph.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class HyperGlyph
{
    static readonly List<Vector3> s_Points = new List<Vector3>();

    public static void Init(UnityEngine.Object gestureSet)
    {
        s_Points.Clear();
    }

    public static void AddPoint(Vector3 point)
    {
        s_Points.Add(point);
    }

    /// <summary>
    /// Ends the stroke: a result with an empty glyph name and score 0, bounded by the stroke's points.
    /// The result class (HyperGlyphResult) sits beside the game's gesture code, which this assembly
    /// can't name, so it is made by name and handed back as dynamic.
    /// </summary>
    public static dynamic Recognize()
    {
        Type type = FindType("HyperGlyphResult");
        object result = Activator.CreateInstance(type);
        type.GetField("glyphname").SetValue(result, string.Empty);
        if (s_Points.Count > 0)
        {
            float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
            foreach (Vector3 p in s_Points)
            {
                xMin = Math.Min(xMin, p.x);
                yMin = Math.Min(yMin, p.y);
                xMax = Math.Max(xMax, p.x);
                yMax = Math.Max(yMax, p.y);
            }
            type.GetField("bounds").SetValue(result, new Rect(xMin, yMin, xMax - xMin, yMax - yMin));
        }
        s_Points.Clear();
        return result;
    }

    static Type FindType(string typeName)
    {
        foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type t = a.GetType(typeName);
            if (t != null)
                return t;
        }
        throw new InvalidOperationException(typeName + " is not loaded");
    }
}
