/*
 * Tapping it loads the SelectExercise scene.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour
{
	void Start()
	{
		TouchController.AddTouchProcessor( typeof( ButtonTouchProcessor ) );
	}
	
	void OnTap()
	{
		Application.LoadLevel( "SelectExercise" );
	}
}
