/*
 * Tints Element blue while dragged and raises its Animator speed by twice the frame time per call,
 * so the speed climbs while drag events keep coming. Release restores white and speed 1.
 */
using UnityEngine;

public class OnDragButton : MonoBehaviour {

	bool LerpColor;
	float tColor;
	public GameObject Element;




	public void OnDrag(){
		LerpColor = false;

		Element.GetComponent<SpriteRenderer> ().color = Color.blue;
		Element.GetComponent<Animator> ().speed += Time.deltaTime * 2;

	}


	public void OnRelese(){
		Element.GetComponent<SpriteRenderer> ().color = Color.white;
		Element.GetComponent<Animator> ().speed = 1f;

	}


	void Update () {
	
	}

}
