/// <summary>
/// The four background tracks of AudioButton, then silence.
/// </summary>
public enum BGSOptions
{
	BGS1, BGS2, BGS3, BGS4, Mute
}
