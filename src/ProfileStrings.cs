/*
 * Holds the profile key string CURRENT_BGS as a compile-time constant.
 */
using UnityEngine;

public class ProfileStrings {
	
	public const string CURRENT_BGS = "Current.Bgs";
}
