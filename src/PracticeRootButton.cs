/*
 * Root-selection button. On tap it stores the CompleteFifthCycle entry at noteIndex as
 * Options.Root. It then opens GameHearing for tone/semitone hearing, the clef picker for
 * tone/semitone input, and the fix picker for every other mode. For a minor scale its first child
 * shows minorTexture.
 */
using UnityEngine;

public class PracticeRootButton : MonoBehaviour
{
	// insert fifth cycle index here
	public int noteIndex;
	
	public Texture minorTexture;
	
	void Start()
	{
		TouchController.AddTouchProcessor( typeof( ButtonTouchProcessor ) );
		
		if ( Options.Scale == Scales.DiatonicMinor )
		{
			transform.GetChild( 0 ).renderer.material.mainTexture = minorTexture;
		}
	}
	
	void OnTap()
	{
		Options.Root = NoteArrays.CompleteFifthCycle[noteIndex];
		
		if ( Options.InputMode == InputModes.ToneSemitone || 
			( Options.InputMode == InputModes.Hearing && Options.HearingType == HearingTypes.TonesSemitones ) )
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
		else
		{
			Application.LoadLevel( "PracticeSelectFix" );
		}
	}
}
