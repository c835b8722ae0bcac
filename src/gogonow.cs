using UnityEngine;
using com.ootii.Geometry;
using com.ootii.Helpers;
using com.ootii.Input;
using com.ootii.Cameras;

public class gogonow : MonoBehaviour {
	// Use this for initialization
	 void Start () {
	
	}
	/// <summary>
	/// Needs a NavMeshAgent on this object, which then paths toward destination.
	/// </summary>
	public void gotonow(Vector3 destination)
	{
		GetComponent<NavMeshAgent> ().SetDestination (destination);

	}
	
	// Update is called once per frame
	 void Update () {
	
	}
}
