/*
 * Puts a difficulty label on the TextMesh. The value comes from Options.Difficulty, or from the
 * profile value for the current input mode when current is set; a parent's ExerciseModeButton
 * mode, checked last, overrides both.
 */
using UnityEngine;

public class DifficultyIndicator : MonoBehaviour
{
	public bool current = false;
	
	void Start()
	{
		int diff = Options.Difficulty;
		
		if ( current )
		{
			InputModes inputMode = Options.InputMode;
			diff = Profile.GetInt( "Difficulty" + inputMode.ToString(), 0 );
		}
		
		Transform parent = transform.parent;
		
		if ( parent != null )
		{
			InputModes inputMode = parent.GetComponent<ExerciseModeButton>().mode;
			diff = Profile.GetInt( "Difficulty" + inputMode.ToString(), 0 );
		}

		string difficulty = Difficulties.Labels[diff];
		GetComponent<TextMesh>().text = difficulty;
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
