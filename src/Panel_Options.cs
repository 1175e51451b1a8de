/*
 * Options dialog holding two checkboxes for sound and music, where a stored 0 means on and shows
 * as checked. Toggling a box changes SoundManager's volume right away. OK writes both states to
 * PlayerPrefs, saves, shrinks the dialog and destroys it when the tween ends. The back input
 * closes the dialog too, registered in Start and removed in OnDestroy.
 */
using UnityEngine;

public class Panel_Options : MonoBehaviour {
    #region 变量

    #endregion

    #region 公共变量

    #endregion

    #region 私有变量

    [SerializeField]
    private NGUICheckbox m_SoundCheckBox;

    [SerializeField]
    private NGUICheckbox m_MusicCheckBox;

    [SerializeField]
    private XUIButton m_OKBtn;

    [SerializeField]
    private GameObject m_Composite;
    #endregion

    #region 生命周期

    void Start()
    {
        m_OKBtn.AddClickDelegate(OKDelegate);

         // The boxes are set before their onStateChange handlers are added below, so this setup
         // does not change any volume.
         if (GameConfig.GetConfigInt(GameConfig.KEY_SoundOnOff) == 0)
            m_SoundCheckBox.isChecked = true;
        else
            m_SoundCheckBox.isChecked = false;

        if (GameConfig.GetConfigInt(GameConfig.KEY_MusicOnOff) == 0)
            m_MusicCheckBox.isChecked = true;
        else
            m_MusicCheckBox.isChecked = false;

        m_SoundCheckBox.onStateChange += SoundOnChange;
        m_MusicCheckBox.onStateChange += MusicOnChange;
        // The same close method is registered both for normal input and for tutorial input;
        // OnDestroy removes both.
        InputManager.Instance.Register(ICloseDelegatePanel);
        InputManager.Instance.RegisterForTutorial(ICloseDelegatePanel);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(ICloseDelegatePanel);
        InputManager.Instance.UnRegisterForTutorial(ICloseDelegatePanel);
    }

    private void SoundOnChange(bool value)
    {
        if(value)
        {
            // Checking the box restores the old main sound volume from SoundManager; unchecking
            // sets it to 0.
            SoundManager.Instance.MainSoundVolume = SoundManager.Instance.OldMainSoundVolume;
        }
        else
        {
            SoundManager.Instance.MainSoundVolume = 0;
        }
    }

    private void MusicOnChange(bool value)
    {
        if (value)
        {
            // Music follows the same rule, using the old main music volume.
            SoundManager.Instance.MainMusicVolume = SoundManager.Instance.OldMainMusicVolume;
        }
        else
        {
            SoundManager.Instance.MainMusicVolume = 0;
        }
    }
    #endregion

    #region 方法

    #endregion

    #region 事件
    void OKDelegate(GameObject obj){


        // A checked box is saved as 0 and an unchecked one as 1, the same mapping Start reads
        // back.
        if (m_SoundCheckBox.isChecked == true)
            PlayerPrefs.SetInt(GameConfig.KEY_SoundOnOff, 0);
        else
            PlayerPrefs.SetInt(GameConfig.KEY_SoundOnOff, 1);

        if (m_MusicCheckBox.isChecked == true)
            PlayerPrefs.SetInt(GameConfig.KEY_MusicOnOff, 0);
        else
            PlayerPrefs.SetInt(GameConfig.KEY_MusicOnOff, 1);

        PlayerPrefs.Save();



        // Settings are saved before the animation. The composite shrinks to 0.01 scale over 0.2
        // seconds, and the dialog is destroyed only when the tween finishes.
        TweenScale tTween = TweenScale.Begin(m_Composite, 0.2f, new Vector3(0.01f, 0.01f, 0.01f));

        //动画形式
        tTween.method = NGUITweener.Method.EaseOut;

        tTween.onFinished += ClosePanel;
    }

    void ClosePanel(NGUITweener tTween)
    {
        ICloseDelegatePanel();
    }

    /// <summary>
    /// Both the back input and the finished tween end here, destroying the dialog named
    /// Options_Dlg.
    /// </summary>
    private void ICloseDelegatePanel()
    {
        PanelManagerCtrl.DestroyDialog("Options_Dlg");
    }
    #endregion
}
