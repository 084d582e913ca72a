/*
 * Hides its own GameObject 0.3 s after Start, using a coroutine so the frame is not blocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetFalse : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(desactive());
    }

    IEnumerator desactive()
    {
        yield return new WaitForSeconds(.3f);
        this.gameObject.SetActive(false);
    }
}
