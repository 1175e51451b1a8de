/*
 * Builds one entry of a sweep result list. Set fills the title from a localized format string and
 * the sweep index, then copies the bag-item prefab under two grids: one copy for each normal
 * reward and at most one for the additional list. Each copy is given the item ID and count, a
 * trigger collider and tip handling, and then its grid is laid out. Reposition lays out the outer
 * table and belongs after Set, once both grids have their children.
 */
using UnityEngine;

public class SweepRewardItem : MonoBehaviour {

    [SerializeField]
    NGUILabel m_Title = null;
    [SerializeField]
    NGUITable m_Table = null;
    [SerializeField]
    NGUIGrid m_NormalGrid = null;
    [SerializeField]
    NGUIGrid m_AdditionalGrid = null;
    [SerializeField]
    BagShowItem m_PrefabBag = null;

    int m_MapID;

    void Start() {
    }

    /// <summary>
    /// Normal rewards are built before additional ones, and each grid repositions itself when its
    /// loop ends.
    /// </summary>
    public void Set(vectorRewardItems rewardList, vectorRewardItems SperewardList, int pMapID, int Index)
    {
        m_Title.text = string.Format(StringLoc.Loc("UI_SweepTitie"), Index);
        m_MapID = pMapID;
        CreateNormal(rewardList);
        CreateAdditional(SperewardList);
    }

    //加入普通奖励的奖券
    void CreateNormal(vectorRewardItems rewardList) {
        for (int i = 0, max = rewardList.Count; i < max; i++) {
            // AddChild parents a new copy of the prefab under the grid object, so the grid lays it
            // out.
            GameObject obj = NGUITools.AddChild(m_NormalGrid.gameObject, m_PrefabBag.gameObject);
            SRewardItem ditem = (SRewardItem)rewardList[i];

            obj.GetComponent<BagShowItem>().Set(ditem.itemID, ditem.count);


            // The 256 by 256 trigger collider gives the item an area that receives touch input.
            // Only normal items also get NGUIDragPanelContents.
            obj.AddComponent<BoxCollider>().isTrigger = true;
            obj.GetComponent<BoxCollider>().size = new Vector3(256, 256, 1);

            obj.AddComponent<NGUIDragPanelContents>();
            obj.AddComponent<ItemTipsBtn>();
        }
        m_NormalGrid.Reposition();
    }

    //加入附加属性的卡片
    void CreateAdditional(vectorRewardItems rewardList) {
        for (int i = 0, max = rewardList.Count; i < max; i++) {
            GameObject obj = NGUITools.AddChild(m_AdditionalGrid.gameObject, m_PrefabBag.gameObject);
            SRewardItem ditem = (SRewardItem)rewardList[i];

            obj.GetComponent<BagShowItem>().Set(ditem.itemID, ditem.count);


            obj.AddComponent<BoxCollider>().isTrigger = true;
            obj.GetComponent<BoxCollider>().size = new Vector3(256, 256, 1);

            obj.AddComponent<ItemTipsBtn>();

            // This break ends the loop after the first entry, so at most one additional card is
            // created whatever the list holds.
            break;
        }
        m_AdditionalGrid.Reposition();
    }
    public void Reposition()
    {
        m_Table.Reposition();
    }
}
