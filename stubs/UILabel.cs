// Plain stand-in for NGUI's UILabel: it draws nothing.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	float a = 1f;

	public float alpha {
		get => a;
		set => a = Mathf.Clamp01(value);
	}
}
