using UnityEngine;

public class FlightChild : MonoBehaviour {

	public GameObject parent ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

			// Copies position only; rotation is left independent of the parent.
			transform.position = parent.transform.position ;

	}

}
