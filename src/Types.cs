/// <summary>
/// Interval types, in the order of Labels.Type and SelectTypeGUI's grid.
/// </summary>
public enum Types
{
	AllMelodic, AscMelodic, DescMelodic, Harmonic, All
}
