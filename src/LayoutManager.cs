/*
 * Loads position and scale overrides keyed by integer ID from a tab-separated text resource and
 * serves them through the static Instance. Awake sets Instance and runs Init. Init also reruns
 * after PatchManager finishes a patch. Init picks the 4:3 or 16:9 table from the current screen
 * ratio and rebuilds both dictionaries from scratch.
 */
using System.Collections.Generic;
using UnityEngine;

// Resolution-context-dependent layouts.
[ExecuteInEditMode]
public class LayoutManager : MonoBehaviour
{
	public static LayoutManager Instance = null;

	[SerializeField]
	LayoutStyle m_Style;

	Dictionary<int, Vector3> m_PositionDict = new Dictionary<int, Vector3>();
	Dictionary<int, Vector3> m_ScaleDict = new Dictionary<int, Vector3>();

	void Awake()
	{
		Instance = this;
		Init();
		PatchManager.AddPatchDoneDelegate(Init);
	}

	public bool IS16_9()
	{
		return m_Style == LayoutStyle.Style16_9;
	}
		
	void Init()
	{
		// Clearing is required because Init can run again, and Dictionary.Add would throw on IDs
		// already present.
		m_PositionDict.Clear();
		m_ScaleDict.Clear();

		string strDataFile = string.Empty;
		detectLayoutStyle();
	
		switch (m_Style)
		{
			case LayoutStyle.Style16_9:
				strDataFile = "layout.style1";
				break;
			case LayoutStyle.Style4_3:
				strDataFile = "layout.style2";
				break;
		}

		string[] strDatas = ResourceManager.LoadText(strDataFile);
		if (strDatas == null)
			return;
			
		// The first two lines of the resource are skipped.
		for (int i = 2; i < strDatas.Length; ++i)
		{
			string[] arrStr = strDatas[i].Split('\t');
			
			// Each row needs exactly four tab-separated columns: the ID, the position, the scale,
			// and a fourth column this code does not read.
			if (arrStr.Length != 4)
			{
				LogManager.Log_Warn("The source data seems to have an inconsistent number of columns: " + arrStr.Length);
				continue;
			}
			
			int id = int.Parse(arrStr[0]);
			
			if (arrStr[1] != string.Empty)
			{
				string[] arrPos = arrStr[1].Split(',');
				// Invariant culture keeps the dot as the decimal separator on any device locale;
				// for example, "0,1.5,2" gives (0, 1.5, 2).
				Vector3 position = new Vector3(float.Parse(arrPos[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(arrPos[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(arrPos[2], System.Globalization.CultureInfo.InvariantCulture));
				// If an ID repeats in the file, Add throws and the rest of the file is not loaded.
				m_PositionDict.Add(id, position);
			}
			
			if (arrStr[2] != string.Empty)
			{
				string[] arrScale = arrStr[2].Split(',');
				Vector3 scale = new Vector3(float.Parse(arrScale[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(arrScale[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(arrScale[2], System.Globalization.CultureInfo.InvariantCulture));
				m_ScaleDict.Add(id, scale);
			}
		}
	}

	/// <summary>
	/// Outputs null for any part with no entry, so callers keep their current value for that part.
	/// </summary>
	public void Get(int id, ref Vector3? pos, ref Vector3? scale)
	{
		if (m_PositionDict.ContainsKey(id))
			pos = m_PositionDict[id];
		else
			pos = null;
		
		if (m_ScaleDict.ContainsKey(id))
			scale = m_ScaleDict[id];
		else
			scale = null;
	}
		
	void detectLayoutStyle()
	{
		float screenRatio = (float)Screen.width/(float)Screen.height;
		// Any ratio not above 4/3 counts as 4:3. That includes 1024x768 (1.333) and portrait
		// 768x1024 (0.75), while 1920x1080 (1.78) gets 16:9.
		if (screenRatio - (4f/3f) <= float.Epsilon)
		{
			m_Style = LayoutStyle.Style4_3;
		}
		else
		{
			m_Style = LayoutStyle.Style16_9;
		}
	}
}
