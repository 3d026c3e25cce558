using UnityEngine;

public class DestroyInGame : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
	   // Removes this object as soon as play starts, so it only exists in the editor.
	   Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
