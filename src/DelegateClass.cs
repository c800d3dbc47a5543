/*
 * Keeps a static reference to the enabled instance and adds OnSuccess and OnFail to its two
 * delegates on enable, removing them on disable. Half a second after Start, it invokes the success
 * delegate.
 */
using UnityEngine;

public delegate void EventSuccess();
public delegate void EventFail();

public class DelegateClass : MonoBehaviour {

	public static DelegateClass _instance ;

	public EventSuccess _eventSucess ;
	public EventFail _eventFail ;


	void OnEnable()
	{
		_instance = this ;
		_eventSucess += OnSuccess ;
		_eventFail += OnFail ;
	}

	void OnDisable()
	{
		_instance = null ;
		_eventSucess -= OnSuccess ;
		_eventFail -= OnFail ;
	}

	// Use this for initialization
	void Start () {
		Invoke ("After",0.5f);
	}

	void After()
	{
		// The delegate is not null here because OnEnable, which runs before Start, added
		// OnSuccess.
		_eventSucess () ; 
	}

	void OnSuccess()
	{
		print ("Success Prefined") ;
	}
	
	void OnFail()
	{
		print ("Fail 2");
	}

}
