/*
 * Shows a grid of reward items: Set starts a coroutine that adds one item per reward entry, lays
 * the grid out a frame later and shifts it so small sets sit centered, and the close button
 * destroys the dialog by its object name.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Panel_RewardShow : MonoBehaviour {

	[SerializeField]
	private BagShowItem m_PrefabItem;
	[SerializeField]
	private XUIButton m_CloseBtn;
	[SerializeField]
	private NGUIGrid m_Grid;
	// Use this for initialization
	void Start () {
		Init();
	}

	private void Init()
	{
		m_CloseBtn.AddClickDelegate( CloseDelegate);

	}

	private void CloseDelegate(GameObject gObj)
	{
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}

	public void Set(vectorRewardItems rewardVec)
	{
		StartCoroutine( CreateItem(rewardVec));
	}

	private IEnumerator CreateItem(vectorRewardItems rewardVec)
	{
		yield return null;

		for (int a =0; a< rewardVec.Count; ++a)
		{
			SRewardItem tInfo = (SRewardItem)rewardVec[a];
			GameObject tObj=NGUITools.AddChild(m_Grid.gameObject,m_PrefabItem.gameObject);
			BagShowItem tItem = tObj.GetComponent<BagShowItem>();
			tItem.Set(tInfo.itemID, tInfo.count);
		}
		yield return null;
		m_Grid.Reposition();
		SetGridPosition(rewardVec.Count);
	}

	private void SetGridPosition(int num)
	{
		// Up to three items are centered by shifting half their span: with cellWidth 100, one item
		// gives x 0, two give -50 and three give -100, and larger counts keep the three-item
		// offset.
		if (num <= 3) {
			m_Grid.transform.localPosition=new Vector3(-m_Grid.cellWidth*(num-1)/2f,0,0);
		}else{
			m_Grid.transform.localPosition=new Vector3(-m_Grid.cellWidth,0,0);
		}
	}
}
