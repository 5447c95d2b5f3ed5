/*
 * A serializable MonoBehaviour with only an empty constructor and no logic.
 */
using UnityEngine;
[System.Serializable]
public class ChangCamers : MonoBehaviour
{
    public ChangCamers()
    {
    }


}
