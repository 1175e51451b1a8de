/*
 * Spawns a VFX prefab under a holder. Only instances from StartVfx(GameObject) or StartVfxDestroy
 * are tracked in mObj, so MakeEmpty destroys just those.
 */
using UnityEngine;

public class PlayVfxItem : MonoBehaviour {


    [SerializeField]
    private GameObject m_Prefab;

    [SerializeField]
    private GameObject m_PrefabHolder;


    GameObject mObj;

    void Start() {
    }

    public void StartVfx() {
        NGUITools.AddChild(m_PrefabHolder, m_Prefab);
    }

    public void StartVfx(GameObject pHolder) {
        mObj = NGUITools.AddChild(pHolder, m_Prefab);
        mObj.transform.localPosition = new Vector3(mObj.transform.localPosition.x, mObj.transform.localPosition.y, -10);
    }

    /// <summary>
    /// Reuses the tracked instance if there is one; otherwise spawns one under the default holder.
    /// </summary>
    public void StartVfxDestroy(float pTime) {
        if(mObj == null) {
            mObj = NGUITools.AddChild(m_PrefabHolder, m_Prefab);
        }

        DestructAfterTime tVfxCleaner = mObj.GetComponent<DestructAfterTime>();
        // A timer is added only if none is present, so an existing one keeps its original time.
        if(tVfxCleaner == null) {
            tVfxCleaner = mObj.AddComponent<DestructAfterTime>();
            tVfxCleaner.time = pTime;
        }
    }

    public void MakeEmpty() {
        if(mObj != null) {
            Destroy(mObj);
        }
    }
}
