/*
 * Sets its text mesh to the Labels.Type entry for the configured type.
 */
using UnityEngine;

public class TypeIndicator : MonoBehaviour {
	void Start () {
		GetComponent<TextMesh>().text = Labels.Type[(int)Options.Type];
	}
}
