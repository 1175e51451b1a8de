using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild page of the team dialog: the cards other guild members lend (GuildHireCardMap), one
/// EmployCardItem each. Choosing one is reported through onSelectCard after onCanSelectCard had the
/// chance to refuse it (true refuses). While Flag is set (the lost-island team) hired cards can't be
/// chosen.
/// </summary>
public class GuildFriendItem : MonoBehaviour
{
    public static bool Flag = false;

    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private GameObject m_ItemPrefab;

    private List<EmployCardItem> m_Items = new List<EmployCardItem>();

    public event Action<bool, CardInfo, long> onSelectCard;
    public event Func<bool, CardInfo, long, bool> onCanSelectCard;

    void Start()
    {
        MenuObject.Instance.onGetGuildHireCardListResult += Init;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGetGuildHireCardListResult -= Init;
    }

    private void Init()
    {
        foreach (EmployCardItem item in m_Items)
        {
            item.transform.parent = null;
            Destroy(item.gameObject);
        }
        m_Items.Clear();

        int index = 0;
        foreach (KeyValuePair<long, MapHireCardInfo> player in PlayerInfomation.Instance.GuildHireCardMap)
        {
            // The player's own lent cards are not offered to them.
            if (player.Key == PlayerInfomation.Instance.CharacterID)
            {
                continue;
            }
            foreach (KeyValuePair<int, SHireCardInfo> card in player.Value)
            {
                GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab);
                obj.name = string.Format("Item{0:000}", index++);
                EmployCardItem item = obj.GetComponent<EmployCardItem>();
                item.Set(card.Value, MemberName(player.Key), player.Key, false);
                item.onSelectEmply += SelectEmploy;
                item.onCheckCanSelectEmploy += CheckCanSelectEmploy;
                if (Flag)
                {
                    item.OnHideClick();
                }
                m_Items.Add(item);
            }
        }
        m_Grid.Reposition();
    }

    private static string MemberName(long playerID)
    {
        GuildMemberInfo member;
        if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.TryGetValue(playerID, out member))
        {
            return member.MemberName;
        }
        return string.Empty;
    }

    private void SelectEmploy(bool isSelect, CardInfo info, long playerID)
    {
        if (onSelectCard != null)
        {
            onSelectCard(isSelect, info, playerID);
        }
    }

    private bool CheckCanSelectEmploy(bool isSelect, CardInfo info, long playerID)
    {
        return onCanSelectCard != null && onCanSelectCard(isSelect, info, playerID);
    }

    /// <summary>
    /// Unmarks the hired card that left the team.
    /// </summary>
    public void onHideSelect(CardInfo info)
    {
        foreach (EmployCardItem item in m_Items)
        {
            if (item.IsEqual(info))
            {
                item.OnShowState();
                break;
            }
        }
    }
}
