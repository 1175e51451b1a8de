/*
 * Singleton that creates, shows, tracks and destroys UI panels and dialogs under the object it
 * sits on. Both kinds are instantiated on demand from prefabs through a PanelPooler, which
 * destroys the least recently fetched instances when it is full. Names ending in "_Panel" count as
 * panels and all others as dialogs. panelStack holds the history of panel names: BringIn pushes,
 * Replace swaps the top, and MoveBack pops and restores the panel beneath. Removal always goes
 * through panelToRemove and removeAfterDismiss, and most show calls also report the UI name to the
 * server, cut to 10 characters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelManagerCtrl : MonoBehaviour {

	/// <summary>
	/// Set in Awake. Every static method goes through Instance, so none of them may run before this
	/// component's Awake.
	/// </summary>
	private static PanelManagerCtrl m_Instance;

    /// <summary>
    /// Prefabs registered with the panel pool in Awake and keyed by prefab name. Unregistered
    /// panels are loaded from Resources on first use through GetObj.
    /// </summary>
    public GameObject[] m_MenuPanels;
    /// <summary>
    /// Dialog prefabs registered the same way with the dialog pool.
    /// </summary>
    public GameObject[] m_MenuDialogs;
	public GameObject m_BGObject;

    ///-------------------------------
    /// Pools to manage panels & dialogs instances.
    ///-------------------------------
    private PanelPooler<MonoBehaviour> panelPool;
    private PanelPooler<MonoBehaviour> dialogPool;

    ///------------------------------
    /// Stack to manage history panels.
    ///------------------------------
    private Stack<string> panelStack;

	public static PanelManagerCtrl Instance
	{
		get
		{
			// Logs an error but still returns null when no instance has awoken, so the caller then
			// fails on the null.
			if (m_Instance == null)
			{
				Debug.LogError("Singleton has not yet been instantiated.");
			}
			return m_Instance;
		}
	}
	
	/// <summary>
	/// Name passed to the last BringIn. It is set before the transition finishes and is not changed
	/// by Replace or MoveBack.
	/// </summary>
	public string CurPanelName
	{
		get;
		private set;
	}
	
	/// <summary>
	/// Names waiting for release; removeAfterDismiss empties the whole stack each time it runs.
	/// </summary>
	private Stack<string> panelToRemove = new Stack<string>();

	/// <summary>
	/// Static, so ClearAll leaves it untouched.
	/// </summary>
	public static string cachedPanel = string.Empty;

	private void Awake()
	{
		m_Instance = this;

        for (Transform root = gameObject.transform; root.parent != null; root = root.parent) ;
            
        // Each limit setter clamps against the other limit's current value, so the order of the
        // two assignments matters. With defaults of 3 and 1, objMax 6 is kept and then objMin 3 is
        // kept. Setting objMin to 5 first would clamp it to the old maximum of 3.
        panelPool = new PanelPooler<MonoBehaviour>(gameObject);
        panelPool.init(m_MenuPanels);
        panelPool.objMax = 6;
        panelPool.objMin = 3;

        dialogPool = new PanelPooler<MonoBehaviour>(gameObject);
        dialogPool.init(m_MenuDialogs);
        dialogPool.objMax = 6;
        dialogPool.objMin = 3;

        panelStack = new Stack<string>();
        
        
	}

	private void Start()
	{
        // Tells the other components on this object that the UI scene has loaded; no receiver is
        // required.
        SendMessage("OnUISceneLoad", SendMessageOptions.DontRequireReceiver);
	}

	#region Static panels functions
    public static MonoBehaviour GetPanel(string panelName)
    {
        return Instance.panelPool.GetObj(panelName);
    }

    /// <summary>
    /// Uses GetInstance, which unlike GetPanel does not load unregistered prefabs from Resources
    /// and returns null for them.
    /// </summary>
    public static T GetPanelComponent<T>(string panelName) where T : Component
    {
        return Instance.panelPool.GetInstance(panelName).GetComponent<T>();
    }

	public static MonoBehaviour GetDialog(string diaName)
	{
        return Instance.dialogPool.GetObj(diaName);
	}

    public static T GetDialogComponent<T>(string diaName) where T : Component
    {
        return Instance.dialogPool.GetInstance(diaName).GetComponent<T>();
    }

	/// <summary>
	/// Destroys every pooled instance and empties the history but keeps the registered prefabs, so
	/// later calls recreate panels. isWaiting and switchReady are not reset.
	/// </summary>
	public static void ClearAll()
	{
		LogManager.Log_Info("Clear all");
        Instance.panelPool.Clear();
        Instance.dialogPool.Clear();
        Instance.panelStack.Clear();
	}
	
	public static MonoBehaviour CurrentPanel
	{
		get
		{
            // Reading this goes through GetObj. If the pool had destroyed the top panel, it is
            // recreated, and the panel is marked most recently used.
            if (Instance.panelStack.Count > 0)
            {
                return Instance.panelPool.GetObj(Instance.panelStack.Peek());
            }
            else
            {
                return null;
            }
		}
	}

	///<param name="panelName">the panel's name.</param>
	///<param name="type">panel switch type</param>
	public static void BringIn(string panelName, SwitchType type = SwitchType.None)
	{
        // Only one instance per panel type.
		if (CurrentPanel != null && panelName == CurrentPanel.name)
		{
			// The check compares names, which works because the pool names each instance after its
			// key.
			LogManager.Log_Warn("Bring in the same panel twice is not allowed!");
			return;
		}

		// Camera input is locked here and unlocked at the end of BringInCoroutine.
		CameraTool.Lock(true);
	    
        // npanel and bringInPos are instance fields shared with the coroutine. The new panel is
        // parked 3000 units down until the transition moves it to bringInPos.
        Instance.npanel = Instance.panelPool.GetObj(panelName).gameObject;
        Instance.bringInPos = Vector3.zero;
        Instance.npanel.transform.localPosition = Vector3.down * 3000;
		
		Instance.StartCoroutine(Instance.BringInCoroutine(panelName, type));
		
		Instance.CurPanelName = panelName;

        // The server gets at most the first 10 characters; for example, "Inventory_Panel" is sent
        // as "Inventory_".
        if (panelName.Length > 10)
        {
            panelName = panelName.Substring(0, 10);
        }
		CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.PushNewUI(panelName));
	}
	
	private IEnumerator BringInCoroutine(string panelName, SwitchType type)
	{
		NGUICamera.selectedObject = null;
		
		// Fade and Move both open a transition dialog and wait for switchReady before releasing
		// the old panel, then hold for 0.5 and 0.3 seconds. Any other type swaps panels on the
		// first pass without waiting.
		if (type == SwitchType.Fade)
		{
			ShowDialog("PanelSwitch_Dlg");
            while (!switchReady)
            {
                yield return null;
            }
            switchReady = false;

            if (CurrentPanel != null && Instance.panelStack.Count > 0)
            {
                // The previous top is released from its pool but left on panelStack, so MoveBack
                // can rebuild it from the prefab.
                string last = Instance.panelStack.Peek();
                Instance.panelToRemove.Push(last);
                Instance.removeAfterDismiss();
            }
			npanel.transform.localPosition = bringInPos;

			yield return new WaitForSeconds(0.5f);
		}
		else if (type == SwitchType.Move)
		{	
			ShowDialog("PanelSwitchM_Dlg");
            while (!switchReady)
            {
                yield return null;
            }
            switchReady = false;

            if (CurrentPanel != null && Instance.panelStack.Count > 0)
            {
                string last = Instance.panelStack.Peek();
                Instance.panelToRemove.Push(last);
                Instance.removeAfterDismiss();
            }
			npanel.transform.localPosition = bringInPos;

			yield return new WaitForSeconds(0.3f);
		}
		else
		{
            if (CurrentPanel != null && Instance.panelStack.Count > 0)
            {
                string last = Instance.panelStack.Peek();
                Instance.panelToRemove.Push(last);
                Instance.removeAfterDismiss();
            }
			npanel.transform.localPosition = bringInPos;

			yield return null;
		}

		LogManager.Log_Info("Bring In: " + panelName + "npanel:" + npanel);
        // OnStart is broadcast only once the panel is in place; npanel is then cleared.
        if (npanel != null)
        {
            npanel.BroadcastMessage("OnStart", SendMessageOptions.DontRequireReceiver);
            npanel = null; // Forbid non-brough-in panel ui call.....
        }

		// The name is pushed only when the coroutine ends, so CurrentPanel still returns the old
		// panel during the transition.
		Instance.panelStack.Push(panelName);

        CameraTool.Lock(false);

        yield return null;
	}

    public static void Replace(string panelName)
    {
		NGUICamera.selectedObject = null;
        // Unlike BringIn, Replace drops the top history entry, sets the world position rather than
        // the local one, and neither broadcasts OnStart nor locks the camera.
        MonoBehaviour nDlg = Instance.panelPool.GetObj(panelName);
        if (nDlg != null)
        {
			LogManager.Log_Info("Bring In: " + panelName);
			if (Instance.panelStack.Count > 0)
			{
				// Fetching the popped panel only yields its name; if its instance had been
				// drained, this recreates it just before releasing it.
				MonoBehaviour toDes = GetPanel(Instance.panelStack.Pop());

                    Instance.panelToRemove.Push(toDes.name);

                    Instance.removeAfterDismiss();
			}
			
			Instance.panelStack.Push(panelName);

			nDlg.transform.position = Vector3.zero;
        }
        else
        {
            LogManager.Log_Error("Bring in " + panelName + " failed, obj not found!");
        }
    }
	
	public static void MoveBack()
	{
		NGUICamera.selectedObject = null;
		LogManager.Log_Info("MoveBack. Current: " + (Instance.panelStack.Count > 0 ? Instance.panelStack.Peek() : string.Empty));
		
		if (Instance.panelStack.Count > 0)
		{
			// Pops and releases the current panel; its history entry is gone after this.
			MonoBehaviour toDes = GetPanel(Instance.panelStack.Pop());
            Instance.panelToRemove.Push(toDes.gameObject.name);

            Instance.removeAfterDismiss();

			if (Instance.panelStack.Count > 0)
			{
                // The panel beneath is recreated if needed, placed at bringInPos, and receives
                // OnStart one frame later.
                MonoBehaviour toShow = GetPanel(Instance.panelStack.Peek());
				toShow.transform.localPosition = Instance.bringInPos;
				Instance.StartCoroutine(Instance.ShowDialogCoroutine(toShow.gameObject));
			}
		}
		LogManager.Log_Info("Current " + (Instance.panelStack.Count > 0 ? Instance.panelStack.Peek() : string.Empty));
	}
	
	public static void ShowDialog(string diaName)
	{
		NGUICamera.selectedObject = null;

        GameObject go = Instance.dialogPool.GetObj(diaName).gameObject;

        // Unlike BringIn, dialogs appear where their prefab places them and are not pushed onto
        // panelStack.
        Instance.StartCoroutine(Instance.ShowDialogCoroutine(go));

		LogManager.Log_Info("Bring In: " + diaName);

		// Popup and wait dialogs are not reported to the server; other names are cut to 10
		// characters, as in BringIn.
		if (diaName.StartsWith("Popup") || diaName.StartsWith("Wait"))
		{
			return;
		}

        if (diaName.Length > 10)
        {
            diaName = diaName.Substring(0, 10);
        }
		CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.PushNewUI(diaName));
	}

    private IEnumerator ShowDialogCoroutine(GameObject dlg)
    {
        // Waits one frame after the dialog is fetched; the null check skips a dialog that was
        // destroyed in that frame.
        yield return null;
        if (dlg != null)
        {
            dlg.BroadcastMessage("OnStart", SendMessageOptions.DontRequireReceiver);
        }
    }
	
	public static void DestroyDialog(string diaName)
	{
		NGUICamera.selectedObject = null;

        // GetObj registers the name, loading its prefab if unknown, so ReleaseObj finds an entry.
        // If no instance existed, one is created and then destroyed.
        Instance.dialogPool.GetObj(diaName);

		Instance.panelToRemove.Push(diaName);

		Instance.removeAfterDismiss();
    }

    public static void DestroyPanel(string panelName)
    {
        NGUICamera.selectedObject = null;

        // Same sequence as DestroyDialog, but the name is routed by its suffix in
        // removeAfterDismiss.
        Instance.panelPool.GetObj(panelName);
        Instance.panelToRemove.Push(panelName);
        Instance.removeAfterDismiss();
    }

    private void removeAfterDismiss()
    {
        while (panelToRemove.Count > 0)
        {
            string last = panelToRemove.Pop();
            LogManager.Log_Debug("Removing UI : " + last);
            // Routing goes by suffix, not by the method that queued the name: only names ending in
            // "_Panel" go to the panel pool.
            if (last.EndsWith("_Panel"))
            {
                panelPool.ReleaseObj(last);
            }
            else
            {
                dialogPool.ReleaseObj(last);
            }
        }
    }
	
    // Show wait and switch UI.
    public static void ShowWait()
    {
        // Shows the localized waiting text with a timeout of 30.
        ShowWait(StringLoc.Loc("tWaiting"), 30);
    }
    
    public static void ShowWait(string text, int timeout)
    {
        ShowDialog("Wait_Dlg");
        GetDialogComponent<GUI_Wait>("Wait_Dlg").Set(text, timeout, null);
        // isWaiting lets HideWait skip the release when no ShowWait overload has run since the
        // last HideWait.
        isWaiting = true;
    }

    public static void ShowWait(PopUpEndEvent funCallback)
    {
        ShowDialog("Wait_Dlg");
        GetDialogComponent<GUI_Wait>("Wait_Dlg").Set(StringLoc.Loc("tWaiting"), 30, funCallback);
        isWaiting = true;
    }

	public static void HideWait()
	{			
		if (isWaiting)
		{
			DestroyDialog("Wait_Dlg");
            isWaiting = false;
		}
	}
	
	/// <summary>
	/// Two-button popup with localized OK and Cancel labels.
	/// </summary>
	public static void ShowConfirm(string text, PopUpEndEvent fun = null)
    {
        ShowConfirm(text, StringLoc.Loc("OK"), StringLoc.Loc("Cancel"), fun);
    }

    /// <summary>
    /// Uses its own PopupAuto_Dlg prefab and passes only the callback.
    /// </summary>
    public static void ShowConfirmAuto(PopUpEndEvent fun)
    {
        ShowDialog("PopupAuto_Dlg");
        GUI_PopUp script = GetDialogComponent<GUI_PopUp>("PopupAuto_Dlg");
        script.Show(fun);
    }

    public static void ShowConfirm(string text, string OKText, string cancelText, PopUpEndEvent fun)
    {
        ShowDialog("Popup_Dlg");
        GUI_PopUp script = GetDialogComponent<GUI_PopUp>("Popup_Dlg");
        script.SetContentText(text);
        script.SetOkText(OKText);
        script.SetCancelText(cancelText);
        script.Show(fun);
    }

	public static void ShowWaitingConfirm(string text, int timeout, PopUpEndEvent fun)
    {
        ShowDialog("PopupWait_Dlg");
        GUI_PopUpWait script = GetDialogComponent<GUI_PopUpWait>("PopupWait_Dlg");
        script.SetContentText(text);
        script.SetCancelText(StringLoc.Loc("Cancel"));
        // The Cancel label is set a second time here, together with the timeout.
        script.Set(StringLoc.Loc("Cancel"), timeout);
        script.Show(fun);
    }

	/// <summary>
	/// Single-button popup with a localized OK label.
	/// </summary>
	public static void ShowPopup(string text, PopUpEndEvent fun = null)
    {
        ShowPopup(text, StringLoc.Loc("OK"), fun);
    }

    public static void ShowPopup(string text, string OKText, PopUpEndEvent fun)
    {
        ShowDialog("PopupS_Dlg");
        GUI_PopUp script = GetDialogComponent<GUI_PopUp>("PopupS_Dlg");
        script.SetContentText(text);
        script.SetOkText(OKText);
        script.Show(fun);
	}

    #endregion Static panels functions

    #region instance vars.
    /// <summary>
    /// Static flags, so ClearAll and a new instance leave them as they are.
    /// </summary>
    private static bool isWaiting;
    private static bool isLoading;

    /// <summary>
    /// Panel being brought in; it is cleared after OnStart.
    /// </summary>
    private GameObject npanel;
	private Vector3 bringInPos;

    #region Pooling System

    #region Data sets.
    /// <summary>
    /// Data set for recording pooled objects info and collapse data to save memory.
    /// </summary>
    private class PanelData<ObjType> where ObjType : MonoBehaviour {
        /// <summary>
        /// Prefab survives Deinit, so the same entry can be instantiated again. rc counts fetches
        /// since the last instantiation and is reset by Deinit.
        /// </summary>
        public GameObject prefab;
        public GameObject instance;
        public ObjType obj;
        public int rc;

        public void Init(GameObject objPrefab)
        {
            prefab = objPrefab;
            obj = null;
            instance = null;
            rc = 0;
        }

        public void Deinit()
        {
            if (instance != null)
            {
                // Unity's Destroy is deferred to the end of the frame, so the object lingers until
                // then.
                Destroy(instance);
            }
            rc = 0;
            instance = null;
            obj = null;
        }
    }
    #endregion

    private class PanelPooler<ObjType> where ObjType : MonoBehaviour
    {
        #region vars
        public GameObject root;

        /// <summary>
        /// Every registered name, whether or not it has a live instance.
        /// </summary>
        private Dictionary<string, PanelData<ObjType>> pool;
        /// <summary>
        /// Names that have a live instance, oldest fetch first. Its length is the pool size that is
        /// checked against objMax.
        /// </summary>
        private List<string> genSeq;

        private int poolMax = 3;
        private int poolMin = 1;
        #endregion vars

        #region Properties
        public int objMax
        {
            get
            {
                return poolMax;
            }

            set
            {
                // Clamped to at least the current minimum.
                if (value > poolMin)
                {
                    poolMax = value;
                }
                else
                {
                    poolMax = poolMin;
                }
            }
        }

        public int objMin
        {
            get
            {
                return poolMin;
            }

            set
            {
                // Clamped to at most the current maximum.
                if (value > poolMax)
                {
                    poolMin = poolMax;
                }
                else
                {
                    poolMin = value;
                }
            }
        }

        private int poolSize
        {
            get
            {
                return genSeq.Count;
            }
        }
        #endregion Properties

        #region class construct deconstruct.
        public PanelPooler(GameObject poolerRoot)
        {
            root = poolerRoot;
        }

        public bool init(GameObject[] panelPrefabs)
        {
            if (pool == null)
            {
                pool = new Dictionary<string, PanelData<ObjType>>();
            }

            if (genSeq == null)
            {
                genSeq = new List<string>();
            }

            // Null prefabs are skipped, and a repeated prefab name makes Dictionary.Add throw.
            for (int i = 0, count = panelPrefabs.Length; i < count; ++i)
            {
                if (panelPrefabs[i] != null)
                {
                    PanelData<ObjType> pinfo = new PanelData<ObjType>();
                    pinfo.Init(panelPrefabs[i]);
                    pool.Add(panelPrefabs[i].name, pinfo);
                }
            }

            return true;
        }

        public void Clear()
        {
            // Keys are copied before iterating. Entries stay registered; only their instances are
            // destroyed.
            List<string> keyList = new List<string>(pool.Keys);
            foreach (string key in keyList)
            {
                pool[key].Deinit();
            }
            genSeq.Clear();
            System.GC.Collect();
        }
        #endregion class construct deconstruct.

        #region private functions
        private void Drain()
        {
            LogManager.Log_Debug("Drain start");
            int i = 0;
            // With a max of 6, a min of 3 and 6 live names, cutEnd is 3, so the three oldest are
            // destroyed and three remain. With fewer than poolMax live names, only the oldest is
            // destroyed.
            for (int cutEnd = (genSeq.Count >= poolMax ? genSeq.Count - poolMin : 1);
                  i < cutEnd; ++i)
            {
                string key = genSeq[i];
                pool[key].Deinit();
            }
            genSeq.RemoveRange(0, i);
        }
        #endregion private functions

        #region public interfaces
        public GameObject GetInstance(string panelName)
        {
            PanelData<ObjType> pinfo = new PanelData<ObjType>();
            // On a miss TryGetValue sets pinfo to null, so the method returns null.
            if (pool.TryGetValue(panelName, out pinfo))
            {
                if (pinfo.instance == null)
                {
                    // When the pool is full, older instances are drained before the new one is
                    // created.
                    if (poolSize >= poolMax)
                    {
                        Drain();
                    }

                    pinfo.instance = Instantiate(pinfo.prefab) as GameObject;
                    if (pinfo.instance)
                    {
                        genSeq.Add(panelName);
                        // Naming the instance after its key lets callers map an instance back to
                        // the pool by gameObject.name, as BringIn, Replace and MoveBack do.
                        pinfo.instance.name = panelName;
                        Transform instTransform = pinfo.instance.transform;
                        instTransform.parent = root.transform;
                        instTransform.localScale = Vector3.one;
                        pinfo.instance.layer = root.layer;
                        pinfo.obj = pinfo.instance.GetComponent<ObjType>();
                        pinfo.rc++;

                        pool[panelName] = pinfo;
                    }
                }
                else
                {
                    pinfo.rc++;
                    // Move to tail.
                    int fIndex = genSeq.FindIndex((string s) => { return s == panelName; });
                    if (fIndex >= 0)
                    {
                        genSeq.RemoveAt(fIndex);
                    }
                    genSeq.Add(panelName);
                }
            }
            else
            {
                LogManager.Log_Error("Pool object not found: " + panelName);
            }

            return pinfo != null ? pinfo.instance : null;
        }

        public ObjType GetObj(string panelName)
        {
            PanelData<ObjType> pinfo = new PanelData<ObjType>();
            if (pool.TryGetValue(panelName, out pinfo))
            {
                if (pinfo.instance == null)
                {
                    if (poolSize >= poolMax)
                    {
                        Drain();
                    }

                    pinfo.instance = Instantiate(pinfo.prefab) as GameObject;
                    if (pinfo.instance)
                    {
                        genSeq.Add(panelName);
                        pinfo.instance.name = panelName;
                        Transform instTransform = pinfo.instance.transform;
                        instTransform.parent = root.transform;
                        instTransform.localScale = Vector3.one;
                        pinfo.instance.layer = root.layer;
                        pinfo.obj = pinfo.instance.GetComponent<ObjType>();
                        pinfo.rc++;

                        pool[panelName] = pinfo;
                    }
                }
                else
                {
                    pinfo.rc++;
                    // Move to tail.
                    int fIndex = genSeq.FindIndex((string s) => { return s == panelName; });
                    if (fIndex >= 0)
                    {
                        genSeq.RemoveAt(fIndex);
                    }
                    genSeq.Add(panelName);
                }
            }
            else
            {
                // Unregistered names are loaded from Resources: "Shop_Panel" comes from
                // Panels/Shop_Panel, and any other name, such as "Popup_Dlg", comes from
                // PanelSub/Popup_Dlg.
                string folder = "PanelSub/";
                if (panelName.EndsWith("_Panel"))
                {
                    folder = "Panels/";
                }
                GameObject prefab = (Resources.Load(folder + panelName) as GameObject);
                if (prefab != null)
				{
                    PanelData<ObjType> npinfo = new PanelData<ObjType>();
					npinfo.Init(prefab);
					pool.Add(panelName, npinfo);

					// The second call finds the new entry, so the recursion ends after one level.
					return GetObj(panelName);
				}
				else
				{
	                LogManager.Log_Error("Pool object not found: " + panelName);
				}
            }

            // Returns null when the name was neither registered nor loadable, since the failed
            // TryGetValue left pinfo null.
            return pinfo != null ? pinfo.obj : null;
        }

        public void ReleaseObj(string panelName)
        {
            PanelData<ObjType> pinfo = new PanelData<ObjType>();
            if (pool.TryGetValue(panelName, out pinfo))
            {
                // The entry stays registered with its prefab, so the next GetObj creates a fresh
                // instance.
                pool[panelName].Deinit();
                genSeq.Remove(panelName);
            }
            else
            {
                LogManager.Log_Warn("Pool object not found or already released: " + panelName);
            }
        }
        #endregion public interfaces
    }//class PanelPooler

    #endregion Pooling System
    #endregion instance vars
    
    #region A Workaround for killing switchout and dialog pop up animation parallelly.
    /// <summary>
    /// BringInCoroutine waits for this to become true and then sets it back to false; nothing in
    /// this class sets it true.
    /// </summary>
    public static bool switchReady;
    #endregion A Workaround.
}
