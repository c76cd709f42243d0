/// <summary>
/// Clefs, in the order of NoteArrays.NoteOffsetForClef.
/// </summary>
public enum Clefs
{
	Treble, Bass, Alto
}
