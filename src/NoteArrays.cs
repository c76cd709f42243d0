/*
 * Static note tables and the lookups that turn notes into positions and intervals. AllNotes is a
 * chromatic ladder from G0 to F#5 spelled with naturals and sharps only, so the difference of two
 * indexes is their distance in semitones. The fifth-cycle tables locate a key's root,
 * GetNoteInScale respells ladder notes with the key's sharps or flats, and the interval-quality
 * methods compare a semitone count with the major scale. Every table property builds a new array
 * on each read, so callers may change returned notes without affecting later reads.
 */
using UnityEngine;

public class NoteArrays
{
	// all possible lines for notes depending on clef
	public static readonly int[] NoteOffsetForClef = new int[] { 21, 0, 10 };
	
	/// <summary>
	/// Semitone offsets from the root; GetIntervalQuality also reads the major table by scale
	/// degree, where degree 2 gives 4 semitones.
	/// </summary>
	public static readonly int[] ChromaticScaleOffsets = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
	public static readonly int[] MajorScaleOffsets = new int[] { 0, 2, 4, 5, 7, 9, 11 };
	public static readonly int[] MinorScaleOffsets = new int[] { 0, 2, 3, 5, 7, 8, 10 };
	
    /// <summary>
    /// The seven naturals in fifths order; GetNoteInScale treats the letter at index i as sharpened
    /// once a key has more than i sharps.
    /// </summary>
    public static CompleteNote[] FifthCycle
    {
        get
        {
            CompleteNote[] cycle = new CompleteNote[]
            {
                new CompleteNote( Notes.F, Accidents.None ),
                new CompleteNote( Notes.C, Accidents.None ),
                new CompleteNote( Notes.G, Accidents.None ),
                new CompleteNote( Notes.D, Accidents.None ),
                new CompleteNote( Notes.A, Accidents.None ),
                new CompleteNote( Notes.E, Accidents.None ),
                new CompleteNote( Notes.B, Accidents.None )
            };
            return cycle;
        }
    }
	
    /// <summary>
    /// Fifteen key roots from C flat through C sharp in fifths order; PracticeRootButton stores an
    /// entry from here as the root, and Range's default root is the entry at Fifties.C.
    /// </summary>
    public static CompleteNote[] CompleteFifthCycle
    {
        get
        {
            CompleteNote[] cycle = new CompleteNote[]
            {
                new CompleteNote( Notes.C, Accidents.Flat ),
                new CompleteNote( Notes.G, Accidents.Flat ),
                new CompleteNote( Notes.D, Accidents.Flat ),
                new CompleteNote( Notes.A, Accidents.Flat ),
                new CompleteNote( Notes.E, Accidents.Flat ),
                new CompleteNote( Notes.B, Accidents.Flat ),
                new CompleteNote( Notes.F, Accidents.None ),
                new CompleteNote( Notes.C, Accidents.None ),
                new CompleteNote( Notes.G, Accidents.None ),
                new CompleteNote( Notes.D, Accidents.None ),
                new CompleteNote( Notes.A, Accidents.None ),
                new CompleteNote( Notes.E, Accidents.None ),
                new CompleteNote( Notes.B, Accidents.None ),
                new CompleteNote( Notes.F, Accidents.Sharp ),
                new CompleteNote( Notes.C, Accidents.Sharp )
            };

            return cycle;
        }
    }
	
	/// <summary>
	/// Parallel to CompleteFifthCycle: the entry at the same index is the minor root sharing that
	/// key signature, for example C at index 7 pairs with A.
	/// </summary>
	public static CompleteNote[] EquivalentFifthCycleMinor
	{
		get
		{
			 CompleteNote[] cycle = new CompleteNote[]
            {
                new CompleteNote( Notes.A, Accidents.Flat ),
                new CompleteNote( Notes.E, Accidents.Flat ),
                new CompleteNote( Notes.B, Accidents.Flat ),
                new CompleteNote( Notes.F, Accidents.None ),
                new CompleteNote( Notes.C, Accidents.None ),
                new CompleteNote( Notes.G, Accidents.None ),
                new CompleteNote( Notes.D, Accidents.None ),
                new CompleteNote( Notes.A, Accidents.None ),
                new CompleteNote( Notes.E, Accidents.None ),
                new CompleteNote( Notes.B, Accidents.None ),
                new CompleteNote( Notes.F, Accidents.Sharp ),
                new CompleteNote( Notes.C, Accidents.Sharp ),
                new CompleteNote( Notes.G, Accidents.Sharp ),
                new CompleteNote( Notes.D, Accidents.Sharp ),
                new CompleteNote( Notes.A, Accidents.Sharp )
            };

            return cycle;
		}
	}

    /// <summary>
    /// One octave of pitch classes from C, naturals and sharps only, so an index is the number of
    /// semitones above C.
    /// </summary>
    public static CompleteNote[] SimpleNotes
    {
        get
        {
            CompleteNote[] notes = new CompleteNote[]
            {
                new CompleteNote( Notes.C, Accidents.None ),
                new CompleteNote( Notes.C, Accidents.Sharp ),
                new CompleteNote( Notes.D, Accidents.None ),
                new CompleteNote( Notes.D, Accidents.Sharp ),
                new CompleteNote( Notes.E, Accidents.None ),
                new CompleteNote( Notes.F, Accidents.None ),
                new CompleteNote( Notes.F, Accidents.Sharp ),
                new CompleteNote( Notes.G, Accidents.None ),
                new CompleteNote( Notes.G, Accidents.Sharp ),
                new CompleteNote( Notes.A, Accidents.None ),
                new CompleteNote( Notes.A, Accidents.Sharp ),
                new CompleteNote( Notes.B, Accidents.None )

            };
            
            return notes;
        }
    }

    /// <summary>
    /// Sixty pitches with octave numbers, one semitone apart; C4 sits at index 41 and E4 at 45.
    /// </summary>
    public static CompleteNote[] AllNotes
    {
        get
        {
            CompleteNote[] notes = new CompleteNote[]
            {
                new CompleteNote( Notes.G, Accidents.None, 0),
                new CompleteNote( Notes.G, Accidents.Sharp, 0),
                new CompleteNote( Notes.A, Accidents.None, 0),
                new CompleteNote( Notes.A, Accidents.Sharp, 0),
                new CompleteNote( Notes.B, Accidents.None, 0),
                new CompleteNote( Notes.C, Accidents.None, 1),
                new CompleteNote( Notes.C, Accidents.Sharp, 1),
                new CompleteNote( Notes.D, Accidents.None, 1),
                new CompleteNote( Notes.D, Accidents.Sharp, 1),
                new CompleteNote( Notes.E, Accidents.None, 1),
                new CompleteNote( Notes.F, Accidents.None, 1),
                new CompleteNote( Notes.F, Accidents.Sharp, 1),
                new CompleteNote( Notes.G, Accidents.None, 1),
                new CompleteNote( Notes.G, Accidents.Sharp, 1),
                new CompleteNote( Notes.A, Accidents.None, 1),
                new CompleteNote( Notes.A, Accidents.Sharp, 1),
                new CompleteNote( Notes.B, Accidents.None, 1),
                new CompleteNote( Notes.C, Accidents.None, 2),
                new CompleteNote( Notes.C, Accidents.Sharp, 2),
                new CompleteNote( Notes.D, Accidents.None, 2),
                new CompleteNote( Notes.D, Accidents.Sharp, 2),
                new CompleteNote( Notes.E, Accidents.None, 2),
                new CompleteNote( Notes.F, Accidents.None, 2),
                new CompleteNote( Notes.F, Accidents.Sharp, 2),
                new CompleteNote( Notes.G, Accidents.None, 2),
                new CompleteNote( Notes.G, Accidents.Sharp, 2),
                new CompleteNote( Notes.A, Accidents.None, 2),
                new CompleteNote( Notes.A, Accidents.Sharp, 2),
                new CompleteNote( Notes.B, Accidents.None, 2),
                new CompleteNote( Notes.C, Accidents.None, 3),
                new CompleteNote( Notes.C, Accidents.Sharp, 3),
                new CompleteNote( Notes.D, Accidents.None, 3),
                new CompleteNote( Notes.D, Accidents.Sharp, 3),
                new CompleteNote( Notes.E, Accidents.None, 3),
                new CompleteNote( Notes.F, Accidents.None, 3),
                new CompleteNote( Notes.F, Accidents.Sharp, 3),
                new CompleteNote( Notes.G, Accidents.None, 3),
                new CompleteNote( Notes.G, Accidents.Sharp, 3),
                new CompleteNote( Notes.A, Accidents.None, 3),
                new CompleteNote( Notes.A, Accidents.Sharp, 3),
                new CompleteNote( Notes.B, Accidents.None, 3),
                new CompleteNote( Notes.C, Accidents.None, 4),
                new CompleteNote( Notes.C, Accidents.Sharp, 4),
                new CompleteNote( Notes.D, Accidents.None, 4),
                new CompleteNote( Notes.D, Accidents.Sharp, 4),
                new CompleteNote( Notes.E, Accidents.None, 4),
                new CompleteNote( Notes.F, Accidents.None, 4),
                new CompleteNote( Notes.F, Accidents.Sharp, 4),
                new CompleteNote( Notes.G, Accidents.None, 4),
                new CompleteNote( Notes.G, Accidents.Sharp, 4),
                new CompleteNote( Notes.A, Accidents.None, 4),
                new CompleteNote( Notes.A, Accidents.Sharp, 4),
                new CompleteNote( Notes.B, Accidents.None, 4),
                new CompleteNote( Notes.C, Accidents.None, 5),
                new CompleteNote( Notes.C, Accidents.Sharp, 5),
                new CompleteNote( Notes.D, Accidents.None, 5),
                new CompleteNote( Notes.D, Accidents.Sharp, 5),
                new CompleteNote( Notes.E, Accidents.None, 5),
                new CompleteNote( Notes.F, Accidents.None, 5),
                new CompleteNote( Notes.F, Accidents.Sharp, 5)
            };

            return notes;
        }
    }
	
	/// <summary>
	/// Semitone distance without direction: C4 (41) and E4 (45) give 4 in either argument order.
	/// </summary>
	public static int GetInterval( CompleteNote rootNote, CompleteNote intervalNote )
	{
		int rootNoteIndex = GetIndexOfNote( rootNote );
		int intervalNoteIndex = GetIndexOfNote( intervalNote );
		
		return Mathf.Abs( rootNoteIndex - intervalNoteIndex );
	}
	
	/// <summary>
	/// Finds the natural with the same letter and octave, then shifts by the accidental, so B flat
	/// 3 lands on A sharp 3's index and C flat 4 on B3's. Returns -1 when that letter and octave
	/// are not in the table.
	/// </summary>
	public static int GetIndexOfNote( CompleteNote note )
	{
		for ( int i = 0; i < AllNotes.Length; i++ )
		{
			CompleteNote testeNote = AllNotes[i];
			if ( testeNote.Note == note.Note && testeNote.Octave == note.Octave && testeNote.Accident == Accidents.None )
			{
				return i + AccidentIncrement( note.Accident );	
			}
		}

		return -1;
	}
	
    /// <summary>
    /// Counts letter steps from root up to note and ignores both accidentals. The same letter gives
    /// 0. Otherwise the walk starts at root's natural in SimpleNotes, moves forward with wraparound
    /// and counts only naturals, so D to F gives 2 and C to B gives 6.
    /// </summary>
    public static int GetDegree( CompleteNote root, CompleteNote note )
    {
		if ( root.Note == note.Note ) return 0;
      	
		// move through the scale from root to note
       	int degree = 0;
		DebugNote( "Root:", root );
	  	DebugNote( "Note:", note );
	  	
	  	CompleteNote rootSimple = new CompleteNote( root.Note, Accidents.None );
	  	int rootSimpleIndex = GetIndexOfSimpleNote( rootSimple );
	  	
	  	Debug.Log( "Root Index: " + rootSimpleIndex );
	  	
		for ( int i = 0; i < NoteArrays.SimpleNotes.Length; i++ )
		{
			rootSimpleIndex++;
			rootSimpleIndex %= NoteArrays.SimpleNotes.Length;
            if ( NoteArrays.SimpleNotes[rootSimpleIndex].Accident == Accidents.None )
            {
				degree ++;
				if ( NoteArrays.SimpleNotes[rootSimpleIndex].Note == note.Note )
				{
					return degree;
				}
			}
       	}

        return -1;
    }
	
	/// <summary>
	/// Logs letter, accident and octave run together, for example Root: DSharp4.
	/// </summary>
	private static void DebugNote( string message, CompleteNote note )
	{
		Debug.Log( message + " " + note.Note + note.Accident + note.Octave );
	}
	
    /// <summary>
    /// Pitch class 0 to 11 of a note: its natural's SimpleNotes index shifted by the accidental, or
    /// -1 when the letter is absent.
    /// </summary>
    public static int GetIndexOfSimpleNote( CompleteNote note )
    {
        for ( int i = 0; i < NoteArrays.SimpleNotes.Length; i++ )
        {
            CompleteNote testenote = NoteArrays.SimpleNotes[i];
            if ( testenote.Note == note.Note && testenote.Accident == Accidents.None )
            {
                int index = ( i + NoteArrays.AccidentIncrement( note.Accident ) ) % SimpleNotes.Length;
                // C# keeps the sign of a negative remainder, so C flat gives -1 here and becomes
                // 11 (B); B sharp has already wrapped to 0 above.
                if ( index < 0 ) index = SimpleNotes.Length + index;
                return index;
            }
        }

        return -1;
    }
	
    /// <summary>
    /// Needs an exact letter and accidental match, so enharmonic spellings differ: G flat is 1, F
    /// sharp is 13, and G sharp, which is absent from the table, gives -1.
    /// </summary>
    public static int GetIndexOfNoteInCompleteFifthCycle( CompleteNote note )
    {
        for ( int i = 0; i < NoteArrays.CompleteFifthCycle.Length; i++ )
        {
            CompleteNote testenote = NoteArrays.CompleteFifthCycle[i];
            if ( testenote.Note == note.Note && testenote.Accident == note.Accident )
            {
				return i;
            }
        }

        return -1;
    }
	
	/// <summary>
	/// Matches on letter only, so F sharp returns F's index 0.
	/// </summary>
	public static int GetIndexOfNoteInFifthCycle( CompleteNote note )
	{
		for ( int i = 0; i < NoteArrays.FifthCycle.Length; i++ )
        {
            CompleteNote testenote = NoteArrays.FifthCycle[i];
            if ( testenote.Note == note.Note )
            {
				return i;
            }
        }
		
		return -1;
	}
	
    /// <summary>
    /// Respells a note drawn from AllNotes to suit the key of root; with root at Fifties.C the note
    /// is returned unchanged.
    /// </summary>
    public static CompleteNote GetNoteInScale( CompleteNote note, CompleteNote root )
    {
		int modifiedIndex = -1;
	
        int rootIndex = GetIndexOfNoteInCompleteFifthCycle( root );
		
		if ( rootIndex == (int) Fifties.C ) return note;

        int noteIndex = GetIndexOfNoteInFifthCycle( note );

	    if ( rootIndex > (int) Fifties.C )
        {
            // Notes already spelled sharp keep that spelling in sharp keys.
            if ( note.Accident == Accidents.Sharp ) return note;

            // rootIndex - C is the number of sharps. FifthCycle letters below that count (F for G
            // major) are written as the sharp of the letter below, for example F to E#.
            if ( rootIndex - (int) Fifties.C > noteIndex )
            {
                // One ladder entry down from F or C is always the natural E or B, so E sharp and B
                // sharp keep the same pitch.
                modifiedIndex = GetIndexOfNote( note ) - 1;
                return new CompleteNote( NoteArrays.AllNotes[modifiedIndex].Note, Accidents.Sharp, NoteArrays.AllNotes[modifiedIndex].Octave );
            }
        }
        else
        {
            // Flat keys, including a root that was not found (-1). Every sharp, and every natural
            // whose FifthCycle index is at least rootIndex, becomes the flat of the next entry up.
            // With root B flat (index 5), A sharp becomes B flat and the naturals E and B become F
            // flat and C flat.
            if ( note.Accident == Accidents.Sharp || rootIndex <= noteIndex )
            {

                // For a sharp such as A sharp the next entry is the B natural, so the flat keeps
                // the same pitch.
                modifiedIndex = GetIndexOfNote( note ) + 1;
                
                return new CompleteNote( NoteArrays.AllNotes[modifiedIndex].Note, Accidents.Flat, NoteArrays.AllNotes[modifiedIndex].Octave );
            }
        }

		return note;
    }
	
	/// <summary>
	/// Maps a major root to the minor root at the same index in EquivalentFifthCycleMinor, for
	/// example G (index 8) to E.
	/// </summary>
	public static CompleteNote GetEquivalentRootNoteInMinorScale( CompleteNote note )
	{
		return EquivalentFifthCycleMinor[GetIndexOfNoteInCompleteFifthCycle( note )];
	}
	
    // interval quality
    public static int GetIntervalQualityOffset( int interval, IntervalQuality quality )
    {
        // Semitone shift from the major or perfect size. Augmented adds 1 and Minor takes 1.
        // Diminished takes 1 from unison, fourth and fifth (degrees 0, 3, 4) and 2 from the
        // others. Any other quality keeps 0.
        switch ( quality )
        {
            case IntervalQuality.Augmented:
                return 1;
            case IntervalQuality.Diminished:
                switch ( interval )
                {
                    case 0:
                    case 3:
                    case 4:
                        return -1;
                    default:
                        return -2;
                }
            case IntervalQuality.Minor:
                return -1;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Names an interval's quality from its 0-based degree (wrapped by 7) and its size in
    /// semitones, using the difference from the major-scale size. A third (degree 2) of 3 semitones
    /// gives -1 and men; a fifth (degree 4) of 6 gives -1 and dim; a fifth of 8 gives 1 and aum.
    /// </summary>
    public static string GetIntervalQuality(int interval, int offset)
    {

        int naturalDist = NoteArrays.MajorScaleOffsets[interval % NoteArrays.MajorScaleOffsets.Length];
        int dist = offset - naturalDist;

        Debug.Log( "Interval: " + interval + " Offset " + offset + " Natural: " + naturalDist + " Difference: " + dist );

        // needed for perfect fifth with sharp as root
        if ( dist > 1 ) dist -= NoteArrays.SimpleNotes.Length;

        // augmented intervals
        if ( dist > 0 ) return "aum";

        // Unison, fourth and fifth have only one natural size, so any shortfall is dim; the others
        // give mai at 0, men at -1 and dim below that.
        switch ( interval % NoteArrays.MajorScaleOffsets.Length )
        {
            case 0:    // unison
            case 3:    // fourth
            case 4:    // fifth
                if ( dist == 0 ) return "jus";
                else return "dim";
            default:
                if ( dist == 0 ) return "mai";
                if ( dist == -1) return "men";
                return "dim";
        }
    }
    
    // auxiliar functions
    public static string GetAccidentSymbol( Accidents accident )
    {
        // None and Natural both give an empty string, so this method never returns a natural sign.
        switch ( accident )
        {
            case Accidents.Flat:
                return "b";
            case Accidents.Sharp:
                return "#";    
            default:
                return string.Empty;
            }
    }
    
    /// <summary>
    /// Semitone step used for index lookups; Natural falls to the default and shifts nothing,
    /// unlike its enum value of 2.
    /// </summary>
    private static int AccidentIncrement( Accidents accident )
    {
        switch ( accident )
        {
            case Accidents.Flat:
                return -1;
            case Accidents.Sharp:
                return 1;
            case Accidents.None:
                return 0;
            default:
                return 0;
        }
    }
}
