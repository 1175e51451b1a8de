using UnityEngine;

/// <summary>
/// Holds no state or behaviour; its Start and Update do nothing.
/// </summary>
public class Panel_EquipmentSelect : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
