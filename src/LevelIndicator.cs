using UnityEngine;

/// <summary>
/// On Start, shows "Fase " followed by the current Options.Level.
/// </summary>
public class LevelIndicator : MonoBehaviour {
	void Start () {
		this.GetComponent<TextMesh>().text = "Fase " + Options.Level;
	}
}
