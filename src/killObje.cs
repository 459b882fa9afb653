using UnityEngine;

public class killObje : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object three seconds after it starts.
		Destroy (gameObject, 3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
