/// <summary>
/// Keys in the order of NoteArrays.CompleteFifthCycle, from seven flats to seven sharps.
/// </summary>
public enum Fifties
{
	CFlat, GFlat, DFlat, AFlat, EFlat, BFlat, F, C, G, D, A, E, B, FSharp, CSharp
}
