// Stand-in for the game's UI button: click, press and pre-click responders, and its enabled state.
using System.Collections.Generic;
using UnityEngine;

public class XUIButton : MonoBehaviour
{
    public delegate void BoolDelegate(GameObject go, bool state);

    readonly List<NGUIEventListener.VoidDelegate> m_ClickDelegates = new List<NGUIEventListener.VoidDelegate>();
    readonly List<NGUIEventListener.VoidDelegate> m_PreResponders = new List<NGUIEventListener.VoidDelegate>();
    readonly List<BoolDelegate> m_PressDelegates = new List<BoolDelegate>();

    /// <summary>
    /// A disabled button takes no input at all: the UI camera does not hit it.
    /// </summary>
    public bool isEnabled = true;

    /// <summary>
    /// Set true before each click; a pre-responder clears it to cancel that click.
    /// </summary>
    public bool PreClickValid = true;

    public void AddClickDelegate(NGUIEventListener.VoidDelegate del)
    {
        m_ClickDelegates.Add(del);
    }

    public void AddPreResponder(NGUIEventListener.VoidDelegate del)
    {
        m_PreResponders.Add(del);
    }

    public void AddPressDelegate(BoolDelegate del)
    {
        m_PressDelegates.Add(del);
    }

    /// <summary>
    /// Stand-in only (tests and the start program): a full click on this button, see NGUICamera.Click.
    /// </summary>
    public bool Click()
    {
        return NGUICamera.Click(gameObject);
    }

    /// <summary>
    /// Runs the pre-responders of a click; false when one of them cancelled it.
    /// </summary>
    internal bool RunPreResponders()
    {
        PreClickValid = true;
        foreach (NGUIEventListener.VoidDelegate del in m_PreResponders.ToArray())
        {
            del(gameObject);
        }
        return PreClickValid;
    }

    void OnPress(bool pressed)
    {
        if (!isEnabled)
            return;
        foreach (BoolDelegate del in m_PressDelegates.ToArray())
        {
            del(gameObject, pressed);
        }
    }

    void OnClick()
    {
        if (!isEnabled)
            return;
        foreach (NGUIEventListener.VoidDelegate del in m_ClickDelegates.ToArray())
        {
            del(gameObject);
        }
    }
}
