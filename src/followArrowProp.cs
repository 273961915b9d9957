/*
 * Each frame eases this object toward one of three camera anchors, chosen by elapsed time and the
 * shared rotating flag; after two seconds it slides the arrow prop along local y until its z
 * reaches -0.23, then clears that flag.
 */
using UnityEngine;

public class followArrowProp : MonoBehaviour {

	public GameObject arrowProp;
	public GameObject cameraPosition;
	public GameObject cameraPos1;
	public GameObject cameraPos2;
	public GameObject cameraPos3;

	float eventTimer=0;

	void Start () {
		cameraPosition = cameraPos1;
	}

	void Update () {
		// Keeping the old value makes the 6-second fade fire on one frame only.
		float previousTimer = eventTimer;
		eventTimer+=Time.deltaTime;
		if(eventTimer>2){
			if(arrowPropRotate.rotating){
				cameraPosition = cameraPos2;
				if(arrowProp.transform.position.z<-0.23f){
					arrowProp.transform.Translate(0,Time.deltaTime*10,0);
				}else{
					arrowProp.transform.position = new Vector3(0,0,-0.23f);
					arrowPropRotate.rotating = false;
				}
			}else{
				cameraPosition = cameraPos3;
			}
		}


		if(previousTimer<=6 && eventTimer > 6){
				Camera.main.SendMessage("fadeOut");
		}

		// A factor of deltaTime*3 covers about 5% of the remaining gap per frame at 60 fps.
		transform.position = Vector3.Lerp (transform.position, cameraPosition.transform.position, Time.deltaTime * 3);	
		transform.rotation = Quaternion.Lerp (transform.rotation, cameraPosition.transform.rotation, Time.deltaTime * 3);	
	}
}
