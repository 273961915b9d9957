/*
 * Launches an arrow along its forward axis on a button-0 release, then keeps a stuck arrow at a
 * fixed offset from what it hit. The static loose flag is shared, so no arrow launches while
 * another is loose.
 */
using UnityEngine;

public class shoot : MonoBehaviour {
	public static bool loose;
	public float speed = 20f;
	public AudioClip targetSFX, nonTargetSFX;
	public Transform fauxParent;
	public Vector3 fauxParentTranslation;

	void Update () {
		// Once stuck, the arrow rides along with what it hit.
		if (fauxParent != null)
			transform.position = fauxParent.position + fauxParentTranslation;
		else if (!loose && Input.GetMouseButtonUp(0)) {
			loose = true;
			GetComponent<Rigidbody>().velocity = transform.forward * speed;
		}
	}

	void playTargetSFX () {
		GetComponent<AudioSource>().PlayOneShot(targetSFX);
	}

	void playNonTargetSFX () {
		GetComponent<AudioSource>().PlayOneShot(nonTargetSFX);
	}
}
