/*
 * Runs a gesture-drawing check. Start loads the template set into HyperGlyph, and Init sets the
 * expected symbol type, its two textures and the result callback. Update records a single stroke
 * from mouse down to mouse up, moving a trail and feeding points to the recogniser. Release locks
 * input and starts end, which compares the recognised name with the type number as text. On a
 * match, tweens and a sound play and the callback gets the result after a second. A failed
 * tutorial stroke resets to allow a retry without calling back.
 */
using UnityEngine;
using System.Collections;

public class GestureControl : MonoBehaviour
{
	public delegate void onGestureEndDel(bool result);

	public event onGestureEndDel onGestureEnd;

	[SerializeField
	]
	private NGUITexture m_GestureTexture;
	[SerializeField
	]
	private NGUITexture m_SuccessTexture;

	[SerializeField
	]
	private TrailRenderer m_Trailer;
	[SerializeField
	]
	private GestureSet m_GestureSet;

	private bool m_Start;

	private bool m_End;

	private int m_Type;

	private void Start(
		)
	{
		HyperGlyph.Init(m_GestureSet);
		UISoundManager.instance.Play("AbilityCast-Appear");
	}
	
	private void OnDestroy()
	{
		m_GestureTexture.mainTexture = null;
		m_SuccessTexture.mainTexture = null;

		// Drops the callback so a destroyed control holds no delegate.
		onGestureEnd = null;
	}
	
	private void Update(
		)
	{
		if (m_End)
		{
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			m_Start = true;
			m_Trailer.gameObject.SetActive(true);
		}
		
		// Points count only after a press seen by this control, so a drag already in progress is
		// ignored.
		if (Input.GetMouseButton(0) && m_Start)
		{
			Vector3 point = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			m_Trailer.transform.position = new Vector3(point.x, point.y, m_Trailer.transform.position.z);
			HyperGlyph.AddPoint(Input.mousePosition);
		}
		
		if (Input.GetMouseButtonUp(0) && m_Start)
		{
			m_End = true;
			m_Trailer.gameObject.SetActive(false);
			StartCoroutine(end());
		}
	}

	public void Init(int type, onGestureEndDel del)
	{
		m_Type = type;

		onGestureEnd = del;
		
		// Type 3, for example, loads Symbols/Symbol3 and Symbols/Symbol3s. Both start fully
		// transparent until the success tweens run.
		m_GestureTexture.mainTexture = Resources.Load("Symbols/Symbol" + type, typeof(Texture)) as Texture;
		m_GestureTexture.alpha = 0;
		
		m_SuccessTexture.mainTexture = Resources.Load("Symbols/Symbol" + type + "s", typeof(Texture)) as Texture;
		m_SuccessTexture.alpha = 0;
	}

	private IEnumerator end()
	{
		HyperGlyphResult result = HyperGlyph.Recognize();
		
		bool success = false;
		LogManager.Log_Debug(result.glyphname);

		// A glyph name of "3" matches type 3.
		if (result.glyphname == m_Type.ToString())
		{
			success = true;
		}

		if (success)
		{
			NGUITweener[] tween = m_SuccessTexture.GetComponents<NGUITweener>();
			foreach (NGUITweener t in tween)
			{
				t.enabled = true;
			}

            UISoundManager.instance.Play("AbilityCast-Perfect");
		}
        else if (MainGameUnity.instance.IsTutorial)
        {
            m_Start = false;
            m_End = false;
            yield break;
        }
		yield return new WaitForSeconds(1.0f);

		if (onGestureEnd != null)
		{
			onGestureEnd(success);
		}
	}

    void OnHover()
    {
    }
}

[System.Serializable
]public class Gesture
{
	public string Name;
	public System.Collections.Generic.List<Vector2> Points;

	[HideInInspector
	]
	public bool openforedit;
}

public class GestureSet : ScriptableObject {
	public System.Collections.Generic.List<Gesture> Templates;
	
	public int ResampleSize = 64;
	public float ScaleSize = 512;
	
	public int RejectionWindow = 45;
	public bool UseDymanicTimeWarp = true;
	public bool rotationInvariant = true;
	
	public Gesture AddTemplate()
	{
		Gesture template = new Gesture();
		Templates.Add(template);
		return template;
	}

	public Gesture AddTemplate(string name)
	{
		Gesture template = new Gesture();
		template.Name = name;
		Templates.Add(template);
		return template;
	}
	
	public Gesture RemoveTemplate(Gesture remove)
	{
		// Returns the template just before the removed one. Removing the first template, or one
		// not in the list, returns the new first template, or null when the list is empty.
		int Index = this.Templates.IndexOf(remove) - 1;
		
		this.Templates.Remove(remove); 
		
		if(Index < 0) {
			if(Templates.Count > 0) { return Templates[0];}
			else { return null; }
		} else { 
			return Templates[Index]; 
		}
	}
}



/**
* @brief 咏唱结果
*/
[System.Serializable]
public class HyperGlyphResult
{
    public string glyphname;
    public float score;
    public Rect bounds;
    public float direction;
}
