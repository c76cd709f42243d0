using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Describes which notes and intervals an exercise may use and draws random note pairs from them.
/// notes holds values relative to the clef's offset into NoteArrays.AllNotes, and intervals holds
/// signed semitone steps. The constructors and Add methods fill both lists, and Scale, RootNote,
/// FixRoot, Type and Clef are set before RandomNoteInterval is called. Drawing works by rejection:
/// candidates are picked at random and redrawn until every rule passes.
/// </summary>
public class Range
{
	//////////////////////////////////
	// Potentially set from outside //
	//////////////////////////////////
	
	// defines modality
	private Scales scale;
	// if random is set to degree or less in a scale
	private bool fixRoot = false;
	// given interval cannot be negative
	private Types type;
	// intervals may still be negative in harmonic if chosen
	private Types turnType;
	private Clefs clef;
	private List<int> notes = new List<int>(); 
	private List<int> intervals = new List<int>();
	
	/// <summary>
	/// Offsets that IsInScale adds to the root's pitch class; both diatonic scales use the major
	/// offsets, so a minor exercise draws from the major scale on rootNote.
	/// </summary>
	private int[] scaleArray = NoteArrays.ChromaticScaleOffsets;
	private CompleteNote rootNote = NoteArrays.CompleteFifthCycle[(int) Fifties.C];
	
	public Range() {}
	
	public Range( int[] notes )
	{
		// Default intervals: one and two semitones in either direction, added as a list rather
		// than as a range.
		int[] intervals = {-2,-1,1,2};

		SetRange( notes, true, intervals, false );
	}
	
	public Range( int[] notes, bool primaryIsRange )
	{
		int[] intervals = {-2,-1,1,2};

		SetRange( notes, primaryIsRange, intervals, false );
	}
	
	public Range( int[] notes, bool notesIsRange, int[] intervals, bool intervalsIsRange )
	{
		SetRange( notes, notesIsRange, intervals, intervalsIsRange );	
	}
	
	private void SetRange( int[] notes, bool notesIsRange, int[] intervals, bool intervalsIsRange )
	{
		// Empty arrays are skipped, so an empty interval array leaves intervals empty.
		if ( notes.Length > 0 )
		{
			if ( notesIsRange ) AddNotesRange( notes );
			else AddNotes( notes );
		}
		
		if ( intervals.Length > 0 )
		{
			if ( intervalsIsRange ) AddIntervalsRange( intervals );
			else AddIntervals( intervals );	
		}
	}
	
	public void AddNotes( int[] values )
	{
		foreach ( int value in values )
		{
			notes.Add( value );
		}
	}
	
	/// <summary>
	/// Adds inclusive pairs, so {0, 4, 10, 12} adds 0 through 4 and 10 through 12. A reversed pair
	/// is logged and stops the method, keeping the pairs before it. Repeated values stay in the
	/// list, and each copy raises that value's chance in the draw.
	/// </summary>
	public void AddNotesRange( int[] range )
	{
		// odd number
		if ( range.Length % 2 != 0 ) 
		{
			Debug.Log( "Please, use an even number of values when adding a range" );
		}
		
		for ( int i = 0; i < range.Length; i += 2 )
		{
			if ( range[i+1] < range[i] )
			{
				Debug.Log( "Range problem!" );
				return;
			}
			
			for ( int j = range[i]; j <= range[i+1]; j++ )
			{
				notes.Add( j );
			}
		}
	}
	
	public void AddIntervals( int[] values )
	{
		foreach ( int value in values )
		{
			intervals.Add( value );
		}
	}
	
	public void AddIntervalsRange( int[] range )
	{
		// odd number
		if ( range.Length % 2 != 0 ) 
		{
			Debug.Log( "Please, use an even number of values when adding a range" );
		}
		
		for ( int i = 0; i < range.Length; i += 2 )
		{
			if ( range[i+1] < range[i] )
			{
				Debug.Log( "Range problem!" );
				return;
			}
			
			for ( int j = range[i]; j <= range[i+1]; j++ )
			{
				intervals.Add( j );
			}
		}
	}
	
	
	
	
	public Scales Scale
	{
		get
		{
			return scale;	
		}
		
		set
		{
			scale = value;
			
			switch ( scale )
			{
				case Scales.Chromatic:
					scaleArray = NoteArrays.ChromaticScaleOffsets;
					break;
				case Scales.DiatonicMajor:
				case Scales.DiatonicMinor:
					scaleArray = NoteArrays.MajorScaleOffsets;
					break ;
				default:
					break;
			}
		}
	}
	
	/// <summary>
	/// The getter returns the stored object itself, so RandomNoteInterval's octave change is seen
	/// by whoever passed the note in.
	/// </summary>
	public CompleteNote RootNote
	{
		get
		{
			return rootNote;	
		}
			
		set
		{
			rootNote = value;
		}
	}
	
	public bool FixRoot
	{
		get
		{
			return fixRoot;	
		}
		
		set
		{
			fixRoot = value;
		}
	}
	
	public Types Type
	{
		get
		{
			return type;	
		}
		
		set
		{
			type = value;
		}
	}
	
	public Types TurnType
	{
		get
		{
			return turnType;
		}
		
		set
		{
			turnType = value;
		}
	}

	public Clefs Clef
	{
		get
		{
			return clef;	
		}
		
		set
		{
			clef = value;
		}
	}

	
	
	/////////////////////
	// Random Exercise //
	/////////////////////
	public int RandomValue
	{
		// Debug.Break pauses the editor on an empty list; the caller still gets -1.
		get
		{
			if ( notes.Count <= 0 )
			{
				Debug.Log( "Empty range!" );
				Debug.Break();
				return -1;
			}
			
			return notes[Random.Range( 0, notes.Count )];
		}
	}
	
	// gets two random valid notes for this range
	public CompleteNote[] RandomNoteInterval()
	{
	
		CompleteNote[] randomNotes = new CompleteNote[2];
		
		// debug
		int infiniteLoopCount = 0;
		
		bool looping = false;
		
		// Fixed roots in bass clef move to octave 2; otherwise the root keeps its own octave,
		// which is 4 for a note built without one.
		if ( clef == Clefs.Bass && fixRoot ) rootNote.Octave = 2;
		// The alto clef's notes end at F4, so its fixed root takes octave 3.
		if ( clef == Clefs.Alto && fixRoot ) rootNote.Octave = 3;
		
		while ( !looping )
		{
			int noteOffsetIndex = 0;
			bool foundFirstNote = false;
			while ( !foundFirstNote )
			{
				// get random note value (not adjusted for clef)
				int randomNoteValue = notes[Random.Range( 0, notes.Count )];
				
				// adjust value for clef
				noteOffsetIndex = NoteArrays.NoteOffsetForClef[(int) clef] + randomNoteValue;
				// The clef offset plus the drawn value is an AllNotes index; with offset 10 and
				// value 2 the first note is AllNotes[12], G1.
				randomNotes[0] = NoteArrays.AllNotes[noteOffsetIndex];
				
				int randomNoteIndexInFifthCycle = NoteArrays.GetIndexOfNote( randomNotes[0] );
				int rootNoteIndexInFifthCycle = NoteArrays.GetIndexOfNote( rootNote );
				
				foundFirstNote = true;

				
				// validate first note for this range in scale

				if ( scale != Scales.Chromatic && fixRoot )
				{
					// With a fixed root, the first note must be the root pitch in its octave. For
					// major that is the root itself; for minor it is the paired root from
					// GetEquivalentRootNoteInMinorScale, given the same clef octave.
					if ( scale == Scales.DiatonicMajor )
					{
						if ( NoteArrays.GetIndexOfNote( randomNotes[0] ) != NoteArrays.GetIndexOfNote( rootNote ) )
						{
							foundFirstNote = false;	
						}
					}
					else if( scale == Scales.DiatonicMinor )
					{
						CompleteNote equivalentRoot = NoteArrays.GetEquivalentRootNoteInMinorScale( rootNote );
						if ( clef == Clefs.Bass && fixRoot ) equivalentRoot.Octave = 2;
						if ( clef == Clefs.Alto && fixRoot ) equivalentRoot.Octave = 3;

						if ( NoteArrays.GetIndexOfNote( randomNotes[0] ) != NoteArrays.GetIndexOfNote( equivalentRoot ) )
						{
							foundFirstNote = false;	
						}
					}
				}
				
				// in range but not in scale
				if ( !IsInScale( randomNotes[0] ) )
				{
					foundFirstNote = false;
				}
				
				// The counter only drives logging; the loop keeps drawing until a note passes.
				infiniteLoopCount++;
				
				// debug only
				if ( foundFirstNote )
				{
					Debug.Log( "Achei!!!!!!" );
				}
				else if ( infiniteLoopCount >= 1000 )
				{
					Debug.Log ( "Não achei" );
				}
				
			}
			
			
			// get interval
			
			int randIntervalValue = 0;
			
			bool foundRandInterval = false;
			while ( !foundRandInterval )
			{

				randIntervalValue = intervals[Random.Range( 0, intervals.Count)];
				foundRandInterval = true;
				
				// interval type
				turnType = type;
				
				// Types.All picks harmonic or all-melodic afresh for every draw, with even odds.
				if ( turnType == Types.All )
				{
					if ( Random.Range( 0, 2 ) > 0 )
					{
						turnType = Types.Harmonic;
					}
					else
					{
						turnType = Types.AllMelodic;	
					}
				} 
				
				// Harmonic and ascending draws reject negative steps and descending draws reject
				// positive ones; a step of 0 passes every type.
				if ( turnType == Types.Harmonic && randIntervalValue < 0 )
				{
					foundRandInterval = false;
				}
				
				if ( turnType == Types.AscMelodic && randIntervalValue < 0 )
				{
						foundRandInterval = false;
				}
				
				if ( turnType == Types.DescMelodic && randIntervalValue > 0 )
				{
						foundRandInterval = false;
				}

			}
			
			// The first note's index moved by the signed step, for example 12 + (-2) = 10.
			int randomSecondNoteValue = noteOffsetIndex + randIntervalValue;

			// The second index must lie in 1 to 59, its clef-relative value must be in notes, and
			// its note must be in the scale. Any failure repeats the whole draw from the first
			// note.
			if ( randomSecondNoteValue > 0 && randomSecondNoteValue < NoteArrays.AllNotes.Length )
			{
				randomNotes[1] = NoteArrays.AllNotes[randomSecondNoteValue];
				
				looping = true;
				
				if ( ! notes.Contains( randomSecondNoteValue - NoteArrays.NoteOffsetForClef[(int) clef] ) )
				{
					looping = false;	
				}
				
				if ( ! IsInScale( randomNotes[1] ) )
				{
					looping = false;	
				}
			}
			
			

			if ( looping )
			{
				// disambiguate notes
				randomNotes[0] = NoteArrays.GetNoteInScale( randomNotes[0], rootNote );
				randomNotes[1] = NoteArrays.GetNoteInScale( randomNotes[1], rootNote );
				
				
				// 1. is interval in the set?
				if ( ! intervals.Contains( NoteArrays.GetInterval( randomNotes[0], randomNotes[1] ) ) )
				{
					// GetInterval is never negative, so this passes only if the unsigned semitone
					// distance of the respelled pair is in intervals.
					looping = false;
				}
			}
			
		

		}
				
		return randomNotes;
		
	}
	
	
	/// <summary>
	/// Tests pitch-class membership and ignores octave: the root's SimpleNotes index plus each
	/// scale offset, wrapped by 12. Root D (2) with major offsets gives D, E, F#, G, A, B, C#. A
	/// note spelled with a flat never matches.
	/// </summary>
	private bool IsInScale( CompleteNote note )
	{
		int rootIndex = NoteArrays.GetIndexOfSimpleNote( rootNote );
		
		for ( int i = 0; i < scaleArray.Length; i++ )
		{
			CompleteNote scaleNote = NoteArrays.SimpleNotes[( rootIndex + scaleArray[i] ) % NoteArrays.SimpleNotes.Length];
			
			if ( scaleNote.Note == note.Note && scaleNote.Accident == note.Accident )
			{
				return true;
			}
		}
		
		return false;
		
	}
}
