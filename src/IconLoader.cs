/*
 * On Start, loads the serialized bundle's texture into this GameObject's NGUITexture, logging a
 * warning instead if there is none.
 */
using UnityEngine;


	public class IconLoader : MonoBehaviour
	{

	[SerializeField]
	string m_BundleName;

	NGUITexture m_Texture;

		void Start ()
		{

	
		m_Texture = gameObject.GetComponent<NGUITexture> ();

		if (m_Texture == null) {
			LogManager.Log_Warn ("No texture!!");

			return;
		}

			if (!string.IsNullOrEmpty (m_BundleName)) {

				ResourceManager.LoadTexture (m_Texture, m_BundleName);
			}
		}
	

	}
