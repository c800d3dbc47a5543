using UnityEngine;

public class Guns : MonoBehaviour {

	public GameObject bullet ;
	public float speed ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			// Spawned unrotated, but pushed along this object's forward.
			GameObject _bullet = Instantiate(bullet , transform.position , Quaternion.identity) as GameObject;

			// An impulse, so speed is momentum: the bullet's velocity is speed divided by its
			// mass.
			_bullet.GetComponent<Rigidbody>().AddForce(transform.forward * speed , ForceMode.Impulse) ;
		}
	}

}
