using UnityEngine;

public class destroyYield : MonoBehaviour {
	public float DisableTime;

	// Use this for initialization
	void Start () {
		// The object destroys itself DisableTime seconds after it starts, so spawned effects clean
		// themselves up.
		Destroy (gameObject, DisableTime);

	}
}
