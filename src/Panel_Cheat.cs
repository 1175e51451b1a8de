/*
 * Hidden debug console. Start deactivates it, and the send button first posts the raw input as a
 * type-1 chat message. If the text begins with '.', the rest is treated as a space-separated
 * command. Commands cover buying an item, setting the tutorial state, toggling m_ShowDebug,
 * clearing PlayerPrefs, running a saved replay, upgrading a guest account, loading the battle
 * scene in test mode and starting an online war.
 */
using UnityEngine;

public class Panel_Cheat : MonoBehaviour
{
    [SerializeField]
    NGUIInput m_Input;

    [SerializeField]
    XUIButton m_SendBtn;

    bool m_ShowDebug = false;

    void Start()
    {
        gameObject.SetActive(false);
        m_SendBtn.AddClickDelegate(ClickDelegate);
    }

    void ClickDelegate(GameObject obj)
    {
        string s = m_Input.text;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(new EChatType(1), string.Empty, 0, s));

        if (!s.StartsWith("."))
            return;

        s = s.Substring(1);

        // Splitting on single spaces turns ".buy 1001 3" into "buy", "1001", "3". A missing
        // argument makes chunk[1] throw IndexOutOfRangeException, and non-numeric text makes
        // int.Parse throw FormatException.
        string[] chunk = s.Split(' ');
        if (chunk[0] == "buy")
        {
            SBuyItemInfo itemInfo = new SBuyItemInfo();
            itemInfo.itemID = int.Parse(chunk[1]);
            // The count stays 1 unless a third word is given.
            itemInfo.count = 1;
            if (chunk.Length > 2)
                itemInfo.count = uint.Parse(chunk[2]);
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyItem(itemInfo));
        }
        else if (chunk[0] == "setstate")
        {
            int state = int.Parse(chunk[1]);
            PlayerInfomation.Instance.SetTutorialState(state);
        }
        else if (chunk[0] == "a")
        {
            m_ShowDebug = !m_ShowDebug;
        }
        else if (chunk[0] == "c")
        {
            // Removes only the key "T" plus the argument, so ".c 5" deletes "T5".
            PlayerPrefs.DeleteKey("T" + chunk[1]);
            PlayerPrefs.Save();
        }
        else if (chunk[0] == "clear")
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }
        else if (chunk[0] == "replay")
        {
            var g = new LogicModule.MainGame();
            g.replay.LoadFile("d:\\00\\1.replay");
            // The whole replay runs synchronously inside the click handler. The frame does not
            // finish until the game has ended and reviveTime is no longer positive.
            g.StartGame();
            while (!g.gameEnd || g.replay.reviveTime > 0) g.Update();
        }
        else if (chunk[0] == "guest")
        {
            ChargeManager.Instance.UpgradeGuest();
        }
        else if (chunk[0] == "test")
        {
            // MapID -999 and the "testidx" entry are set before Menu_Battle loads, so they are
            // already in place when that scene starts.
            PlayerInfomation.Instance.MapID = -999;
            TempData.GlobalDatas.AddData("testidx", (int.Parse(chunk[1])));
            UIManager.LoadScene("Menu_Battle");
        }
        else if (chunk[0] == "ol")
        {
            // Takes the first five non-fragment card keys in CardData's enumeration order, or
            // fewer if there are not five, and sends them in OnlineWar_StartWar_request.
            vectorInt vec = new vectorInt();
            foreach (var item in PlayerInfomation.Instance.CardData)
            {
                if (item.Value.IsFragment)
                    continue;
                vec.Add(item.Key);
                if (vec.Count >= 5)
                    break;
            }

            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.OnlineWar_StartWar_request(vec));
            PanelManagerCtrl.ShowWait();
        }
    }
}
