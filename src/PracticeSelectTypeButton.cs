/*
 * Stores the interval type on tap, then opens the comp picker for Basic and Complete modes and the
 * scale picker for all others.
 */
using UnityEngine;

public class PracticeSelectTypeButton : MonoBehaviour
{
	public Types type;
	
	void Start()
	{
		TouchController.AddTouchProcessor( typeof( ButtonTouchProcessor ) );
	}
	
	void OnTap()
	{
		Options.Type = type;
		
		if (
			Options.InputMode == InputModes.Basic
			|| Options.InputMode == InputModes.Complete
		)
		{
			Application.LoadLevel( "PracticeSelectComp" );
		}
		else
		{
			Application.LoadLevel( "PracticeSelectScale" );
		}
	}
}
