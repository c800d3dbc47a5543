using UnityEngine;

public class Normal : MonoBehaviour {

	bool started;

	// Use this for initialization
	void Start () 
	{
		// Subscribes in Start, so events raised before the first frame are missed.
		DelegateClass._instance._eventSucess += OnSucess;
		started = true;
	}

	void OnEnable()
	{
		// Start runs only once, so an enable after a disable subscribes again here.
		if (started)
		{
			DelegateClass._instance._eventSucess += OnSucess;
		}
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
