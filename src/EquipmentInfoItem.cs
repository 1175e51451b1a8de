using UnityEngine;

/// <summary>
/// Fills both detail sections from one EquipmentInfo, then re-lays them out. Both section fields
/// must be assigned in the inspector; the grid is optional and only repositioned when present.
/// </summary>
public class EquipmentInfoItem : MonoBehaviour
{
	//--------------------------------Item
	[SerializeField] private EquipmentInfoOneItem m_EquipmentInfoOneItem;
	/// <summary>
	/// The second section always receives only the new equipment, even when comparing; only the
	/// first section is given the previously owned gear.
	/// </summary>
	[SerializeField] private EquipmentInfoTwoItem m_EquipmentInfoTwoItem;
	//--------------------------------Item
	
	//--------------------------------Grid
	[SerializeField] private NGUIGrid m_Grid;
	//--------------------------------Grid
	
	//--------------------------------private変数
	//装備情報
	private EquipmentInfo m_EquipmentInfo;
	//--------------------------------private変数


	
	//********************************Unity呼び出し
	// Use this for initialization
	void Start ()
	{
	}
	//********************************Unity呼び出し



	//********************************public関数
	//装備情報
	public void Set(EquipmentInfo _EquipmentInfo)
	{
		//装備情報
		m_EquipmentInfo = _EquipmentInfo;
		//アイテム
		{
			//装備情報
			m_EquipmentInfoOneItem.Set(m_EquipmentInfo);
		}
		//アイテム
		{
			//装備情報
			m_EquipmentInfoTwoItem.Set(m_EquipmentInfo);
		}
		//Grid
		if(m_Grid != null)
		{
			//整列
			m_Grid.Reposition();
		}
	}
	
	//装備情報
	public void Set(EquipmentInfo _EquipmentInfo, EquipmentInfo _OldEquipmentInfo)
	{
		//装備情報
		m_EquipmentInfo = _EquipmentInfo;
		//アイテム
		{
			//装備情報
			m_EquipmentInfoOneItem.Set(m_EquipmentInfo, _OldEquipmentInfo);
		}
		//アイテム
		{
			//装備情報
			m_EquipmentInfoTwoItem.Set(m_EquipmentInfo);
		}
		//Grid
		if(m_Grid != null)
		{
			//整列
			m_Grid.Reposition();
		}
	}
	//********************************public関数
}
