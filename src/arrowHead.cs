/*
 * Resolves an arrow tip's hit: it rewinds the parent arrow to the pose saved in the last
 * LateUpdate, scores a "target" hit by its distance from the target's centre, updates the status
 * label and freezes the arrow on whatever it struck. LateUpdate saves that pose every frame, so
 * the rewind undoes the overshoot made before the trigger fired.
 */
using UnityEngine;

public class arrowHead : MonoBehaviour {
	
	public UILabel statusLabel;

	private Vector3 previousPosition;
	private Quaternion previousRotation;

	private Transform arrowTransform;

	// Use this for initialization
	void Start () {

		arrowTransform = transform.parent;
		Rigidbody arrowBody = arrowTransform.GetComponent<Rigidbody>();

		arrowBody.isKinematic = false;
		arrowBody.useGravity = false;

		previousPosition = arrowTransform.position;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other) {	
		
		Rigidbody arrowBody = arrowTransform.GetComponent<Rigidbody>();

		arrowTransform.position = previousPosition;
		arrowTransform.rotation = previousRotation;

		shoot.loose = false;
		
		if (other.tag == "target"){						
			arrowTransform.SendMessage("playTargetSFX");

			// Moves the arrow along z by the gap between the tip and the struck object, so the tip
			// sits in that object's plane.
			arrowTransform.position = new Vector3(arrowTransform.position.x, arrowTransform.position.y, arrowTransform.position.z + (other.transform.position.z - transform.position.z));

			float dist = Vector2.Distance(
				new Vector2(transform.position.x, transform.position.y), 
				new Vector2(other.transform.position.x, other.transform.position.y));

			// Scaled by the target's x scale: dist 0 gives 10, a quarter of the scale gives 5,
			// half gives 0.
			int pointsScored = Mathf.RoundToInt(10 - dist / other.transform.localScale.x * 20);

			gameControl.score += pointsScored;
			gameControl.lastShotScore = pointsScored;

			
			if (pointsScored == 10)
				gameControl.bullseyeCount ++;
			
			// Exactly 1 point gives "1 point ", anything else "N points".
			char s = (pointsScored == 1)? ' ' : 's';
			
			statusLabel.text = pointsScored + " point" + s;
		}
		else{
			if (other.tag == "obstacle")
			{
				arrowTransform.position = new Vector3(arrowTransform.position.x, arrowTransform.position.y, arrowTransform.position.z + (other.transform.position.z - transform.position.z));
			}
												
			arrowTransform.SendMessage("playNonTargetSFX");
			statusLabel.text = "Bad luck!";

		}

		statusLabel.SendMessage("resetTimer");

		arrowBody.isKinematic = true;
		arrowBody.useGravity = false;
		Time.timeScale = 1f;
		
		arrowTransform.GetComponent<shoot>().fauxParent = other.transform;
		arrowTransform.GetComponent<shoot>().fauxParentTranslation = arrowTransform.position - other.transform.position;


	}
	
	void LateUpdate() {
		previousPosition = arrowTransform.position;		
		previousRotation = arrowTransform.rotation;
	}

}
