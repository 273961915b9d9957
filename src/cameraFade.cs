using UnityEngine;

public class cameraFade : MonoBehaviour {
	// 1 has faded the view out; the renderer draws it.
	public float level;
	bool fading;

	void Update () {
		if (fading)
			level = Mathf.Clamp01(level + Time.deltaTime);
	}

	void fadeOut () {
		fading = true;
	}
}
