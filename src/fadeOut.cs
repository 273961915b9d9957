using UnityEngine;

public class fadeOut : MonoBehaviour {
	float timeToFadeout = 10f;

	// Use this for initialization
	void Start () {
		resetTimer();
	
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown drops 10 per second from 10, holding for one second before a 1.5-second
		// fade.
		if (timeToFadeout <= 0)
			GetComponent<UILabel>().alpha -= Time.deltaTime / 1.5f;
		else
			timeToFadeout -= Time.deltaTime * 10f;
		
	}
	
	public void resetTimer(){
		timeToFadeout = 10f;
		GetComponent<UILabel>().alpha = 1f;
	}
}
