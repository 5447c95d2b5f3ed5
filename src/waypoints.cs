using UnityEngine;

[System.Serializable]
public class waypoints : MonoBehaviour
{
    public Transform[] routePoints;
    public int rotationSpeed;
    public float duration = 1.0F;
    public Transform myTransform;
    public float durationStep;
	private Vector3 startPoint;
    private Vector3 endPoint;
    private float startTime;
	private BoxCollider myCollider;
    private int targetwaypoint;

/// <summary>
/// A hit from an "Iam" or "polom" object ends route following: gravity and physics take over, a
/// large trigger box is added, and the object is retagged "polom" so it knocks loose other traffic
/// the same way.
/// </summary>
public void OnTriggerEnter (Collider other) {
		if(other.tag == "Iam") {
   			rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
		
		
   gameObject.AddComponent(typeof(BoxCollider));
   		gameObject.collider.isTrigger = true;
   		myCollider = (BoxCollider)transform.GetComponent(typeof(BoxCollider));
   		myCollider.size = new Vector3(5, 5, 20); 
         myCollider.isTrigger = true;
         // Destroy takes effect at the end of the frame, so the retag below still runs.
         Destroy (this);
		 gameObject.tag = "polom";}
	if(other.tag == "polom") {
   			rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
		
		
   gameObject.AddComponent(typeof(BoxCollider));
   		gameObject.collider.isTrigger = true;
   		myCollider = (BoxCollider)transform.GetComponent(typeof(BoxCollider));
   		myCollider.size = new Vector3(5, 5, 20); 
         myCollider.isTrigger = true;
		 gameObject.tag = "polom";
         Destroy (this);}
       
    }
    public void Start ()
    {
   // Kinematic so that Update can set the position directly until the object is hit.
   gameObject.AddComponent(typeof(Rigidbody));
    rigidbody.isKinematic = true;
    		rigidbody.useGravity = false;
    	rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
    	rigidbody.mass = 1000;
    	// Lengthens each leg by 40%: with duration 1, the step is 0.01 and duration becomes 1.4
    	// seconds.
    	durationStep = duration/100;
    	duration += durationStep*40;
        // Keep a note of the time the movement started.
        startTime = Time.time;
        
        // Start at the current position.
        
        startPoint = transform.position;
		
        // Check if anything is actually assigned to the waypoints variable, otherwise report an error and stop this script from running.
        if( routePoints.Length <= 0 )
        {
            Debug.Log("No waypoints found");
            enabled = false;
        }
        else
        {
            // Initialise the script by targeting the first waypoint in the array.
            targetwaypoint = 0;
            endPoint = routePoints[targetwaypoint].position;
        }
    }
 
    public void Update ()
    {
        // An unassigned route point stops movement for this frame.
        if(!routePoints[targetwaypoint]) return;
      	// The rotationSpeed*deltaTime fraction turns the object part of the way toward the target
      	// each frame. myTransform must be assigned.
      	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(routePoints[targetwaypoint].position - myTransform.position), rotationSpeed*Time.deltaTime);
        // Move between the points.
        var timePassed = Time.time - startTime;
        // Every leg takes the same time whatever its length, so speed changes with the distance
        // between points.
        var normalisedTime = timePassed/duration;

       // Lerp clamps the fraction at 1, so an overshoot holds the object on endPoint.
       transform.position = Vector3.Lerp(startPoint, endPoint, normalisedTime);
 
        // Check if the waypoint has been reached.
        if(normalisedTime >= 1)
        {
            // Reset the timer.
            startTime = Time.time;
 
            // Target the next waypoint in the array.
            targetwaypoint ++;
 
            // Make sure that the target is never out of the bounds of the array by reducing it to its derived remainder, modulo.
            targetwaypoint %= routePoints.Length;
 
            // Set the next start point to this waypoint's position.
            startPoint = endPoint;
 
            // Set the next end point (now the next waypoint has been triggered).
            endPoint = routePoints[targetwaypoint].position;
        }
    
    

    
    }

}
