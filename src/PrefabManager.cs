using UnityEngine;

/// <summary>
/// Scene object holding the prefabs that scripts instantiate by code.
/// </summary>
public class PrefabManager : MonoBehaviour
{
    public static PrefabManager Instance = null;

    /// <summary>The card shown in a card holder or the battle's card bar.</summary>
    public GameObject CardPrefab;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }
}
