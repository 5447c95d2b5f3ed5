/*
 * Waits one second after the object starts, then makes its collider a trigger.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class DelayedColliderEnable : MonoBehaviour
{
    public DelayedColliderEnable()
    {
    }

    public IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        collider.isTrigger = true;

    }


}
