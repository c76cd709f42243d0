using UnityEngine;

public class ProgressIndicator : MonoBehaviour
{
	public int levelsCount = 6;
	
	// Use this for initialization
	void Start ()
	{
		InputModes inputMode = this.transform.parent.GetComponent<ExerciseModeButton>().mode;
		// Scrolls the texture by 0.5 minus half the completed fraction. Example with 6 levels and
		// LastLevel 3: |0.5 - 0.25| = 0.25.
		this.renderer.material.mainTextureOffset = new Vector2(Mathf.Abs(0.5f - Profile.GetInt("LastLevel" + inputMode) / (float) this.levelsCount * 0.5f), 0f); 
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
