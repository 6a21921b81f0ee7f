using UnityEngine;


public class setactive : MonoBehaviour {
public GameObject water;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so water switched off elsewhere comes back next frame.
		for(int a = 1 ; a <= 5; a++)
		{
			water.SetActive(true);
		}

	}
}
