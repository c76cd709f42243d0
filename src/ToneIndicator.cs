/*
 * Hides its object for chromatic scales; otherwise writes a scale label and picks the root texture
 * from the major or minor array, indexed by the root's place in the complete fifth cycle.
 */
using UnityEngine;

/// <summary>
/// Sets the text meshes of an object with the proper names.
/// </summary>
public class ToneIndicator : MonoBehaviour {
	public TextMesh scale;
	public Texture[] majorRoots;
	public Texture[] minorRoots;

	void Start () {
		if (Options.Scale == Scales.Chromatic) {
			gameObject.SetActiveRecursively(false);
		}
		else if (Options.Scale == Scales.DiatonicMajor) {
			// The label is optional; without one only the texture is set.
			if (scale != null) {
				scale.text = "Maior";
			}
			renderer.material.mainTexture = majorRoots[NoteArrays.GetIndexOfNoteInCompleteFifthCycle(Options.Root)];
		}
		else {
			if (scale != null) {
				scale.text = "Menor";
			}
			renderer.material.mainTexture = minorRoots[NoteArrays.GetIndexOfNoteInCompleteFifthCycle(Options.Root)];
		}
	}
	
	void Update () {
	
	}
}
