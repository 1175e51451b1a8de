/*
 * Shows the remaining free uses as "left/total" for the key type set in the inspector. It
 * refreshes once at Start and on every left-time update event, and disables the free button when
 * PlayerInfoDataTool reports that key type as at its maximum.
 */
using UnityEngine;

public class GameKeyTypeItem : MonoBehaviour {

    [SerializeField]
    int m_EKeyType;
	[SerializeField]
	XUIButton m_FreeBtn;
    [SerializeField]
    NGUILabel m_FreeNum;

    // Use this for initialization
    void Start () {
        MenuObject.Instance.onUpdateLeftTimeMap += onUpdateLeftTimeMap;
        onUpdateLeftTimeMap();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateLeftTimeMap -= onUpdateLeftTimeMap;
    }
    void onUpdateLeftTimeMap()
    {
        if (PlayerInfomation.Instance.KeyValueRMap.ContainsKey(m_EKeyType))
        {
            var f = PlayerInfomation.Instance.KeyValueRMap[m_EKeyType];
            // With totalnum 5 and getnum 2 this shows "3/5". Nothing is shown when the map has no
            // entry for the key type.
            m_FreeNum.text = f.totalnum - f.getnum+"/"+f.totalnum;

			if (PlayerInfoDataTool.TestInfoIsMax(m_EKeyType))
			{
				// Only ever disables the button; no path here enables it again.
				m_FreeBtn.isEnabled=false;

			}
        }
    }
}
