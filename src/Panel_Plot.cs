/*
 * Plays a dialogue script entry by entry in a dialog. LoadPlot or LoadText sets m_Content and
 * shows its first entry, which is parsed as "name:icon:position:text" and revealed word by word by
 * a coroutine. OnClick first completes a running reveal, then advances; after the last entry it
 * fires onFinished and onProgress once each and destroys Plot_Dlg. The skip button and the
 * InputManager skip both end playback at once and fire only onFinished.
 */
using UnityEngine;
using System.Collections;

public class Panel_Plot : MonoBehaviour
{
    public delegate void OnFinished(int plotID);

    public delegate void OnProgress(int plotID, int CurrentIdx);

    public OnFinished onFinished;
    public OnProgress onProgress;

    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private Transform[] m_IconPos;
    [SerializeField]
    private NGUILabel m_PlotText;
    [SerializeField]
    private NGUILabel m_NameText;
    [SerializeField]
    private GameObject m_NextObj;
    [SerializeField]
    private XUIButton m_SkipButton;
    [SerializeField]
    private GameObject m_BGObj;

    /// <summary>
    /// Set to 0 when raw text is loaded through LoadText.
    /// </summary>
    public int PlotID { get; private set; }

    private string[] m_Content;

    /// <summary>
    /// Starts at 0 and is never reset by LoadPlot or LoadText, so each load starts from wherever
    /// the previous playback stopped.
    /// </summary>
    private int m_CurrentIdx;

    private string m_ShowText = string.Empty;

    /// <summary>
    /// True while the coroutine is revealing text; OnClick uses it to choose between finishing the
    /// reveal and advancing.
    /// </summary>
    private bool m_IsSpeaking;

    private bool m_SkipSpeaking;

    /// <summary>
    /// Each occurrence of this token is replaced by ':' in Next, so it acts as a field separator.
    /// </summary>
    private const string m_SpeakFeature = "[speak]";

    private string m_SpeakText = string.Empty;

    // Use this for initialization
    void Start()
    {
        m_SkipButton.AddClickDelegate(skipDelegate);
        // Registered for both normal and tutorial input; OnDestroy removes both registrations.
        InputManager.Instance.RegisterForTutorial(ISkipDelegate);
        InputManager.Instance.Register(ISkipDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegisterForTutorial(ISkipDelegate);
        InputManager.Instance.UnRegister(ISkipDelegate);
    }

    public int GetContentLength()
    {
        return m_Content.Length;
    }

    public bool LoadPlot(int plotID)
    {
        PlotID = plotID;
        // StoryData must contain plotID.
        m_Content = DataManager.Instance.StoryData[plotID].Content.ToArray();

        if (m_Content == null)
        {
            PlotID = 0;
            return false;
        }


        Next();
        return true;
    }

    public void LoadText(string[] cont)
    {
        PlotID = 0;
        m_Content = cont;
        // The array is kept by reference, so Next's "[speak]" replacement also modifies the
        // caller's array.
        Next();
    }

    void Next()
    {
        m_SpeakText = string.Empty;
        m_IsSpeaking = true;

        if (m_Content[m_CurrentIdx].Contains(m_SpeakFeature))
        {
            m_Content[m_CurrentIdx] = m_Content[m_CurrentIdx].Replace(m_SpeakFeature, ":");
        }

        // The split is capped at four parts, so the text may contain colons: "A:img:1:Hi: there"
        // gives "A", "img", "1" and "Hi: there". Entries with fewer than four fields leave the
        // labels unchanged.
        string[] content = m_Content[m_CurrentIdx].Split(new char[] { ':' }, 4);

        if (content.Length >= 4)
        {
            m_NameText.text = content[0];
            if (content[0] == "Player")
            {
                m_NameText.text = PlayerInfomation.Instance.NickName;
            }

            // The position must parse as an int even when no icon is given. When an icon is set,
            // it indexes m_IconPos.
            int posIdx = int.Parse(content[2]);
            if (content[1].Length > 0)
            {
                m_Icon.enabled = true;
                ResourceManager.LoadTexture(m_Icon, content[1]);
                //设置图片的位置
                m_Icon.transform.position = m_IconPos[posIdx].position;
            }
            else
            {
                m_Icon.enabled = false;
            }

            if (m_IsSpeaking)
            {
                // "$player$" is replaced only in the spoken text; the speaker name is swapped
                // separately when it is exactly "Player".
                m_SpeakText = content[3].Replace("$player$", PlayerInfomation.Instance.NickName);
                m_PlotText.text = string.Empty;
                m_ShowText = string.Empty;
                StartCoroutine(ShowTextCoroutine());
            }
            else
            {
                m_PlotText.text = content[3];
            }
        }
    }

    /// <summary>
    /// onProgress receives the new index before the next entry is shown.
    /// </summary>
    public void OnClick()
    {
        if (m_IsSpeaking)
        {
            m_SkipSpeaking = true;
        }
        else
        {
            ++m_CurrentIdx;
            if (m_CurrentIdx < m_Content.Length)
            {
                if (onProgress != null)
                {
                    onProgress(PlotID, m_CurrentIdx);
                }
                Next();
                // 对话切换的声音
                SoundManager.Instance.uiSounds.Play("UI_TextClick", SoundManager.Instance.gameObject);
            }
            else
            {
                if (onFinished != null)
                {
                    onFinished(PlotID);
                    // Both callbacks are cleared after firing, so a later skip or click cannot
                    // report the end twice.
                    onFinished = null;
                }

                if (onProgress != null)
                {
                    onProgress(PlotID, m_CurrentIdx);
                    onProgress = null;
                }
                PanelManagerCtrl.DestroyDialog("Plot_Dlg");
            }
        }
    }

    void skipDelegate(GameObject obj)
    {
        ISkipDelegate();
    }

    void ISkipDelegate()
    {
        if (onFinished != null)
        {
            onFinished(PlotID);
            onFinished = null;
        }
        PanelManagerCtrl.DestroyDialog("Plot_Dlg");
    }

    /// <summary>
    /// Every 0.05 s, appends the next word plus a space, or jumps straight to the full text when a
    /// skip is pending. It stops once the shown text is at least as long as the full text or the
    /// words run out; "a b" stops after "a b ".
    /// </summary>
    IEnumerator ShowTextCoroutine()
    {
        string[] words = m_SpeakText.Split(' ');
        int idx = 0;
        while (m_IsSpeaking)
        {
            yield return new WaitForSeconds(0.05f);

            if (m_SkipSpeaking)
            {
                m_SkipSpeaking = false;
                m_ShowText = m_SpeakText;
            }
            else
            {
                m_ShowText += words[idx] + " ";
                ++idx;
            }
            m_PlotText.text = m_ShowText;

            if (m_ShowText.Length >= m_SpeakText.Length || idx >= words.Length)
                m_IsSpeaking = false;
        }
    }

    /// <summary>
    /// The back button behaves exactly like a click: it finishes the reveal or advances.
    /// </summary>
    void On_BackButton()
    {
        OnClick();
    }
}
