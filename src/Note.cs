using UnityEngine;

/// <summary>
/// Letters start at 1, so a default (0) Notes value matches no letter.
/// </summary>
public enum Notes
{
    C=1, D=2, E=3, F=4, G=5, A=6, B=7
}

/// <summary>
/// Values equal the semitone shift each accidental applies; Natural, which shifts nothing, has a
/// value of its own.
/// </summary>
public enum Accidents
{
    None=0, Sharp=1, Flat=-1, Natural=2
}

public class CompleteNote
{
    public Notes Note;
    public Accidents Accident;
    /// <summary>
    /// Octave 4 is the default whenever a constructor does not set one.
    /// </summary>
    public int Octave = 4;

    public CompleteNote( Notes paramnote )
    {
        Note = paramnote;
        Accident = Accidents.None;
    }
    public CompleteNote( Notes paramnote, Accidents paramaccident )
    {
        Note = paramnote;
        Accident = paramaccident;
    }
    public CompleteNote( Notes paramnote, Accidents paramaccident, int paramoctave )
    {
        Note = paramnote;
        Accident = paramaccident;
        Octave = paramoctave;
    }
    public CompleteNote( Notes paramnote, int paramoctave )
    {
        Note = paramnote;
        Accident = Accidents.None;
        Octave = paramoctave;
    }
}
