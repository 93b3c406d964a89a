/*
 * One second after Start, removes the UIEventListener component from this GameObject, found by its
 * type name.
 */
using System;
using UnityEngine;

public class removeUserProgress : MonoBehaviour
{
    private void Start()
    {
        base.Invoke("DestroyUserLider", 1f);
    }

    private void DestroyUserLider()
    {
        UnityEngine.Object.Destroy(base.GetComponent("UIEventListener"));
    }

    private void Update()
    {
    }
}
