using UnityEngine;

public class focus : MonoBehaviour {
	public Transform target, arrow;
	public DepthOfField34 DOF34;

	// Update is called once per frame
	void Update () {
		// Depth of field follows the arrow while shoot.loose is set, otherwise the target.
		if(shoot.loose){
			DOF34.objectFocus = arrow;
		} else {
			DOF34.objectFocus = target;
		}
	}
}
