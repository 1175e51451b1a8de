/*
 * Sends the Escape key to one back handler, always the most recently registered callback still
 * held. Register pushes a callback onto a stack, and UnRegister removes it and falls back to the
 * newest one left. Escape is ignored while TutorialManager.Instance.StateFlag is 0 or
 * CameraTool.lockCount is not zero.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 注册返回事件管理
/// </summary>
public class InputTutorialManager : MonoBehaviour {

	public static InputTutorialManager Instance = null;
	public delegate void voidDelegate();

	List<voidDelegate> m_CallbackStack = new List<voidDelegate>();
	event voidDelegate onBackButton; 

	void Awake(){
		Instance = this;
	}

	// Update is called once per frame
	void Update () 
	{
		//“返回键”响应
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				//教学阶段不触发该事件
                if (TutorialManager.Instance.StateFlag == 0) {
                    return;
                }
                //相机被锁定的时候不触发该事件
				if(CameraTool.lockCount!=0)
					return;
	            if (onBackButton != null)
	                onBackButton();
		    }
	}

	//注册回调函数
	public void  Register( voidDelegate del)
	{
		m_CallbackStack.Insert(0,del);
		// The event is assigned rather than added to, so it holds one handler at a time. For
		// example, after Register(A), Register(B) and UnRegister(B), the handler is A again.
		onBackButton = del;
	}
    public void  UnRegister(voidDelegate del)
    {
        m_CallbackStack.Remove(del);
		if(m_CallbackStack.Count > 0)
		{
			onBackButton = m_CallbackStack[0];
		}
		else
		{
			onBackButton = null;
		}
    }
}
