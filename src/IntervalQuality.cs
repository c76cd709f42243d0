/// <summary>
/// Interval qualities answered in the complete mode.
/// </summary>
public enum IntervalQuality
{
	Augmented, Diminished, Minor, Major, Perfect
}
