/// <summary>
/// Hearing ranges, in the order of SelectTypeGUI's list.
/// </summary>
public enum HearingTypes
{
	TonesSemitones, Triads, Natural, Chromatic
}
