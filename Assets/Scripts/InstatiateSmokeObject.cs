/*
 * Spawns a random prefab, "Smoke 1" to "Smoke 4", from Resources at this object's pose; Range
 * excludes its upper bound.
 */
using UnityEngine;

public class InstatiateSmokeObject : MonoBehaviour {


		public void InstatiateElement(){
			int SmokeNumber = Random.Range (1, 5);

			GameObject ele = Resources.Load ("Smoke " + SmokeNumber) as GameObject;
			Instantiate (ele, transform.position, transform.rotation);
		}


}
