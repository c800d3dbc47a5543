using UnityEngine;

public class Normal : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Subscribes in Start, so events raised before the first frame are missed.
		DelegateClass._instance._eventSucess += OnSucess;
	}
	
	void OnDisable()
	{
		// Unsubscribing on disable stops the shared event calling this component after it is
		// disabled.
		DelegateClass._instance._eventSucess -= OnSucess;
	}
	
	public void OnSucess()
	{
		print("Success1");
	}
	
	public void OnFail()
	{
		print("Fail1");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
