/// <summary>
/// Scales, in the order of Labels.Scales and SelectScaleGUI's grid.
/// </summary>
public enum Scales
{
	Chromatic, DiatonicMajor, DiatonicMinor
}
