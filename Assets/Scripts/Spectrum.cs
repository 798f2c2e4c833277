/*
 * Builds a ring of numberOfObjects prefab copies and, each frame, sets the Y scale of the objects
 * tagged "Cubes" from the audio spectrum of the "Spectrum" AudioSource.
 */
using UnityEngine;

public class Spectrum : MonoBehaviour
{
	public GameObject prefab;
	public GameObject[] Cubes;
	
	public int numberOfObjects = 20;
	public float radius = 5f;
	
	void Start()
	{
		GameObject.Find ("Spectrum").GetComponent<AudioSource>().volume = 0f;
		
		for (int i = 0; i < numberOfObjects; i++) {
			// Evenly spaced angles in the XZ plane: with 20 objects and radius 5, i = 5 gives π/2
			// and position (0, 0, 5).
			float angle = i * Mathf.PI * 2 / numberOfObjects;
			Vector3 pos = new Vector3 (Mathf.Cos (angle), 0, Mathf.Sin (angle)) * radius;
			Instantiate (prefab, pos, Quaternion.identity);
		}
		
		
		
		// At least numberOfObjects objects must carry this tag, because Update indexes Cubes up to
		// that count.
		Cubes = GameObject.FindGameObjectsWithTag ("Cubes");
	}
	
	void Update()
	{
		// Only the first numberOfObjects of the 1024 bins are used, each times 20: a bin value of
		// 0.05 gives a Y scale of 1.
		float[] spectrum = GameObject.Find ("Spectrum").GetComponent<AudioSource>().GetSpectrumData (1024, 0, FFTWindow.Hamming);
		
		for (int i = 0; i < numberOfObjects; i++) {
			Vector3 scaleOb = Cubes [i].transform.localScale;
			scaleOb.y = spectrum [i] * 20.0f;
			Cubes [i].transform.localScale = scaleOb;
		}
	}
}
