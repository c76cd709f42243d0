/// <summary>
/// Answer modes, in the order of Labels.Mode.
/// </summary>
public enum InputModes
{
	ToneSemitone, Basic, Complete, Hearing
}
