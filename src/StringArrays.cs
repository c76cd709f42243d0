/*
 * Portuguese display strings looked up by position. DifficultyIndicator reads Difficulties.Labels
 * with a stored difficulty of 0 to 3, and each array's order decides which text an index shows.
 */
using UnityEngine;

public class Difficulties
{
	public static readonly string[] Labels = { "Elementar", "Fácil", "Médio", "Difícil" };
}

public class Labels
{
	public static readonly string[] Mode = { "Tom e Semitom", "Classificação Básica", "Classificação Completa", "Auditivo" };
	public static readonly string[] Type = { "Melódicos", "Melódicos Ascendentes", "Melódicos Descendentes", "Harmônicos", "Melódicos e Harmônicos" };
	public static readonly string[] HearingType = { "Tom e Semitom", "Tônica, Terça, Quinta e Oitava", "Intervalos Naturais", "Intervalos Cromáticos" };
	public static readonly string[] Scales = { "Escala Cromática", "Escala Diatônica Maior", "Escala Diatônica Menor" };
}
