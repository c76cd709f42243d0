using UnityEngine;

/// <summary>
/// Picks the clef sprite by casting Options.Clef to an index. clefTextures must follow the order of
/// the Clefs enum.
/// </summary>
public class Clef : MonoBehaviour
{
	public Texture[] clefTextures;
	
	// Use this for initialization
	void Start ()
	{
		renderer.material.mainTexture = clefTextures[(int) Options.Clef];
	}
}
