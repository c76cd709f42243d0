/*
 * Stores its scale on tap. A non-chromatic scale goes on to root selection; chromatic skips it and
 * opens GameHearing in hearing mode, or the clef picker otherwise.
 */
using UnityEngine;

public class PracticeScaleButton : MonoBehaviour
{
	public Scales scale;
	
	void Start()
	{
		TouchController.AddTouchProcessor( typeof( ButtonTouchProcessor ) );
	}
	
	void OnTap()
	{
		Options.Scale = scale;
		
		
		if ( Options.Scale != Scales.Chromatic )
		{
			Application.LoadLevel( "PracticeSelectRoot" );
		}
		else
		{
			if ( Options.InputMode == InputModes.Hearing )
			{
				Application.LoadLevel( "GameHearing" );
			}
			else
			{
				Application.LoadLevel( "PracticeSelectClef" );
			}
		}
	}
}
