/*
 * Plays the intro audio and shows the hits, misses and elapsed time of the practice session.
 */
using UnityEngine;

public class PracticeReportController : MonoBehaviour
{
	public TextMesh timeField;
	public TextMesh hitsField;
	public TextMesh missesField;
	
	// Use this for initialization
	void Start()
	{
		AudioManager.PlayBGS("intro", false, true);
		this.hitsField.text = Score.Hits.ToString();
		this.missesField.text = Score.Misses.ToString();
		float time = Score.Timer;
		// The time is shown as mm:ss with floored parts. For example, a Timer of 125.7 shows as
		// "02:05".
		this.timeField.text = Mathf.FloorToInt(time / 60f).ToString("00") + ":" + Mathf.FloorToInt(time % 60f).ToString("00");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
