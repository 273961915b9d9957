using UnityEngine;

public class arrowPropRotate : MonoBehaviour {

	public static bool rotating = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			// The static flag is shared by all instances; spinning is 1000 degrees per second
			// about y.
			if (rotating)
				transform.Rotate(0, Time.deltaTime  * 1000, 0);
			else
				transform.rotation = Quaternion.Euler(90,0,0);
		
	}
}
