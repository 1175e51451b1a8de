/*
 * On Start, hands every child to this object's parent, or to the scene root when there is none,
 * then destroys itself so the children outlive it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DetachChildrenAndDestroy : MonoBehaviour
{
    void Start() {
        if (transform.parent == null) {
            transform.DetachChildren();
        } else {
            List<Transform> ch = new List<Transform>();
            // Children are copied to a list first, because changing a parent while enumerating the
            // transform would alter the collection being walked.
            foreach (Transform childTransform in transform) {
                ch.Add(childTransform);
            }

            foreach (Transform childTransform in ch) {
                childTransform.parent = transform.parent;
            }
        }
        Destroy(gameObject);
    }
}
