/*
 * A component whose Start and Update do nothing.
 */
using UnityEngine;

public class Panel_EquipmentAdvanced : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
