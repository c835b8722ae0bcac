using UnityEngine;
using UnityEngine.UI;
public enum RewardedVideoNetwork{UnityAds,ADColony,NULL}
public class touchpos : MonoBehaviour {
	public GameObject  prefabb;
	public Camera mainCam;
	
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// v must already be a world position; nothing converts it from screen space.
	/// </summary>
	public void poshere (Vector3 v )
	{
		// Identity rotation replaces whatever rotation the prefab itself has.
		Instantiate (prefabb, v, Quaternion.identity);

	}
	// Update is called once per frame
	void Update () {

	
	}

}
