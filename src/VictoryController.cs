/*
 * Plays victory audio, shows hits and misses, and records the cleared level for the current input
 * mode.
 */
using UnityEngine;

public class VictoryController : MonoBehaviour
{
	public TextMesh hitsField;
	public TextMesh missesField;
	
	// Use this for initialization
	void Start()
	{
		AudioManager.PlayBGS("victory", false, true);
		this.hitsField.text = Score.Hits.ToString();
		this.missesField.text = Score.Misses.ToString();
		
		// The key adds the enum's name, so Basic mode reads "LastLevelBasic". Both keys are
		// written only when the level is higher than the stored one, so replaying an earlier level
		// changes neither.
		int lvl = Profile.GetInt("LastLevel" + Options.InputMode);
		if(lvl < Options.Level) {
			Profile.SetInt("LastLevel" + Options.InputMode, Options.Level);
			Profile.SetInt("JustUnlockedLevel" + Options.InputMode, Options.Level);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
