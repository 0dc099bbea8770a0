using UnityEngine;

//translates track if needed for endless mode
public class tracktranslate : MonoBehaviour {


	void Start () {

	
	}
	

	void Update () {
		// Moves 20 units a second backward, independent of frame rate.
		transform.Translate (Vector3.back * 20 * Time.deltaTime);
	
	}
}
