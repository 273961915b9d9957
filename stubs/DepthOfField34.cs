// Plain stand-in for Unity's DepthOfField34 image effect: it blurs nothing.
using UnityEngine;

public class DepthOfField34 : MonoBehaviour {
	public Transform objectFocus;
}
