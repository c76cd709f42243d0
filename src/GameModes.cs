/// <summary>
/// A timed career round or free practice.
/// </summary>
public enum GameModes
{
	Exercice, Practice
}
