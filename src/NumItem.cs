/*
 * Displays a non-negative integer as a row of digit sprites, each named by the qianzui prefix
 * followed by the digit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NumItem : MonoBehaviour
{
	[SerializeField] private List<NGUISprite> m_NunList;
	[SerializeField] private NGUITable m_Table;
	public int m_Num;
	public string qianzui = string.Empty;
	void Start () {
	
	}

	public void Set(int num)
	{
		m_Num = num;
		SetNum();
	}

	void SetNum()
	{
		int tNum = m_Num;
		List<int> tNumlist = new List<int>();
		// Zero needs one explicit digit because the loop below would produce none; a negative
		// value gives an empty list and hides every sprite.
		if (tNum == 0)
		{
			tNumlist.Add(0);
		}
		while (tNum > 0)
		{
			int num = tNum % 10;
			tNum /= 10;
			tNumlist.Add(num);
		}

		int index = 0;
		List<int> SNumlist = new List<int>();
		// Digits come out least significant first, so they are reversed: 305 gives 5,0,3 and then
		// 3,0,5.
		for (int i = tNumlist.Count - 1; i >= 0; --i)
		{
			SNumlist.Add(tNumlist[i]);
		}
		for (int i = 0; i < m_NunList.Count; ++i)
		{
			// Sprites beyond the digit count are hidden; when there are more digits than sprites,
			// only the leading digits are shown.
			if (i < SNumlist.Count)
			{
				NGUITools.SetActive(m_NunList[i].gameObject, true);
				int num = SNumlist[i];
				m_NunList[i].spriteName = qianzui + num;
				m_NunList[i].MakePixelPerfect();
			}
			else
			{
				NGUITools.SetActive(m_NunList[i].gameObject, false);
			}
			++index;
		}
		m_Table.Reposition();

	}
}
