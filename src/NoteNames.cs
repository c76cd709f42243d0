/*
 * Solfège syllables for C through B, in Notes enum order.
 */
using UnityEngine;

public class NoteNames
{
	public static readonly string[] Names = { "Dó", "Ré", "Mi", "Fá", "Sol", "Lá", "Si" };
}
