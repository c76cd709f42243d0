using UnityEngine;

public class DefeatController : MonoBehaviour
{
	public TextMesh hitsField;
	public TextMesh missesField;
	
	// Use this for initialization
	void Start()
	{
		// Uses the hits and misses from the round that just ended; Score is only reset when a game
		// scene starts.
		AudioManager.PlayBGS("defeat", false, true);
		this.hitsField.text = Score.Hits.ToString();
		this.missesField.text = Score.Misses.ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
