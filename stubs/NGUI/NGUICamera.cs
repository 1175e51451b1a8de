// Stand-in for the UI toolkit's event camera: the selected object, and the stand-in's own click and screen dump.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public class NGUICamera : MonoBehaviour
{
    public static GameObject selectedObject;

    public Camera cachedCamera
    {
        get { return GetComponent<Camera>(); }
    }

    /// <summary>
    /// Stand-in only (tests and the start program): clicks an object as the toolkit's input does.
    /// It sends OnPress(true), OnPress(false) and then OnClick to the object's scripts (an XUIButton
    /// runs its press delegates, then its pre-responders and, unless one of them cleared
    /// PreClickValid, its click delegates; a checkbox toggles). False when the object can't take
    /// input: missing, inactive, or a button with isEnabled false.
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
            return false;
        XUIButton button = go.GetComponent<XUIButton>();
        if (button != null && !button.isEnabled)
            return false;
        selectedObject = go;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (button != null && !button.RunPreResponders())
            return true;
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>
    /// Stand-in only (tests and the start program): the screen as text, one line per active object
    /// that carries a widget, by object path, for example
    /// <code>Home_Panel/m_MailBtn: button, sprite "btn_mail", label "Mail"</code>
    /// Parts: label "text" (and #RRGGBB when not white), sprite "name", texture "name",
    /// input "text", checkbox on|off, slider 0.50, button or button disabled. Children of a grid
    /// or table are listed in the order its Reposition lays them out.
    /// </summary>
    public static string ShowScreen()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in EngineLoop.RootObjects())
        {
            if (root.activeInHierarchy)
                Describe(root.transform, root.name, sb);
        }
        return sb.ToString();
    }

    static void Describe(Transform t, string path, StringBuilder sb)
    {
        List<string> parts = new List<string>();
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            string part = Part(c);
            if (part != null)
                parts.Add(part);
        }
        if (parts.Count > 0)
            sb.Append(path).Append(": ").Append(string.Join(", ", parts)).Append('\n');

        List<Transform> children = t.GetComponent<NGUIGrid>() != null || t.GetComponent<NGUITable>() != null
            ? NGUITools.ActiveChildrenByName(t)
            : NGUITools.ActiveChildren(t);
        foreach (Transform child in children)
        {
            // A view's row template stays out of the scene, as a prefab does.
            if (!child.gameObject.m_IsTemplate)
                Describe(child, path + "/" + child.name, sb);
        }
    }

    static string Part(Component c)
    {
        if (c is XUIButton button)
            return button.isEnabled ? "button" : "button disabled";
        if (c is NGUIInput input)
            return "input " + Quote(input.text);
        if (c is NGUICheckbox checkbox)
            return checkbox.isChecked ? "checkbox on" : "checkbox off";
        if (c is NGUISlider slider)
            return "slider " + slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture);
        if (c is NGUIWidget widget && !widget.enabled)
            return null;
        if (c is NGUILabel label)
        {
            Color col = label.color;
            bool white = col.r >= 1f && col.g >= 1f && col.b >= 1f;
            return "label " + Quote(label.text) + (white ? string.Empty : " #" + Hex(col.r) + Hex(col.g) + Hex(col.b));
        }
        if (c is NGUISprite sprite)
            return "sprite " + Quote(sprite.spriteName);
        if (c is NGUITexture texture && texture.mainTexture != null)
            return "texture " + Quote(texture.mainTexture.name);
        return null;
    }

    static string Quote(string s)
    {
        return "\"" + (s ?? string.Empty).Replace("\n", "\\n") + "\"";
    }

    static string Hex(float v)
    {
        return ((int)Mathf.Round(Mathf.Clamp01(v) * 255f)).ToString("X2");
    }
}
