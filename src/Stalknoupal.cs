/*
 * When an object tagged "some" enters this trigger while the ChangCamers component on mCams is
 * enabled, disables that component, which blocks later entries until it is re-enabled, and then
 * spawns bullet at this transform and levelFail at its own stored pose.
 */
using UnityEngine;
[System.Serializable]
public class Stalknoupal : MonoBehaviour
{
    public Rigidbody bullet;
    public Transform levelFail;
    public Stalknoupal()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        if ((other.tag == "some") && (GameObject.Find("mCams").GetComponent(typeof(ChangCamers)) as ChangCamers).enabled)
        {
            (GameObject.Find("mCams").GetComponent(typeof(ChangCamers)) as ChangCamers).enabled = false;
            
            Instantiate(bullet, transform.position, transform.rotation);
            Object.Instantiate(levelFail);


        }


    }


}
