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
        bool i = true;
        // Needs an object named "mCams". Disabling ChangCamers on it means only the first "some"
        // entry spawns and fails the level.
        if ((other.tag == "some") && (GameObject.Find("mCams").GetComponent(typeof(ChangCamers)) as ChangCamers).enabled == i)
        {
            (GameObject.Find("mCams").GetComponent(typeof(ChangCamers)) as ChangCamers).enabled = false;
            
            Rigidbody clone = Instantiate(bullet, transform.position, transform.rotation) as Rigidbody;
            Object.Instantiate(levelFail);


        }


    }


}
