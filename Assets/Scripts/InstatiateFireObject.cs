/*
 * Spawns a random prefab, "Fire 1" to "Fire 5", from Resources at this object's pose; Range
 * excludes its upper bound.
 */
using UnityEngine;

public class InstatiateFireObject : MonoBehaviour {


	public void InstatiateElement(){
		int FireNumber = Random.Range (1, 6);

		GameObject ele = Resources.Load ("Fire " + FireNumber) as GameObject;
		Instantiate (ele, transform.position, transform.rotation);
	}
}
