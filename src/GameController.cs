/*
 * Runs one play session. Start clears the score and fills the briefing, or removes it outside
 * exercise mode. The scene then waits in TapToStart until a click starts the game. After that,
 * each frame adds the frame time to Score's timer and redraws the clock. In exercise mode it also
 * loads Victory, Defeat or PracticeReport once time runs out or the error limit is reached.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	private enum States
	{
		TapToStart,
		Running
	}

	private States state = States.TapToStart;
	
	public TextMesh time;
	public GameObject overlay;
	public HelpButton helpButton;
	public GameObject staff;
	public TextMesh briefing;
	public TextMesh briefingLabel;
	
	// Use this for initialization
	void Start()
	{
		Score.Reset();
		this.DisplayTime();

		if(Options.Mode == GameModes.Exercice) {
			string[] strings = this.briefing.text.Split('\n');
			string result = strings[0].Replace("%r%", Options.MinHits.ToString());
			string[] errorsText = strings[1].Split('/');
			if(Options.MaxSequencedErrors == 1) {
				result += "\n" + errorsText[1];
			} else if(Options.MaxSequencedErrors != 0) {
				result += "\n" + errorsText[0].Replace("%w%", Options.MaxSequencedErrors.ToString()); 
			}
			result += "\n" + strings[2].Replace("%m%", Mathf.FloorToInt(Options.Time / 60f).ToString()).Replace("%s%", Mathf.FloorToInt(Options.Time % 60f).ToString());
			this.briefing.text = result;
		} else {
			Destroy(this.briefing.gameObject);
			Destroy(this.briefingLabel.gameObject);
		}
	}
	
	void StartGame() {
		Destroy(this.overlay);
		this.state = States.Running;
		this.staff.SendMessage("Shuffle");
	}
	
	// Update is called once per frame
	void Update()
	{
		if(this.state == States.TapToStart) {
			// This is set every waiting frame, including the frame of the starting click.
			// TouchController's LateUpdate runs after this Update, so it skips those frames and
			// the starting tap reaches no touch processor.
			TouchController.IgnoreTouchsUntilNextFrame();
			// While help is showing, the overlay is hidden and a click does not start the game.
			if(this.helpButton.IsVisible()) {
				this.overlay.SetActiveRecursively(false);
			} else {
				this.overlay.SetActiveRecursively(true);
				if(Input.GetMouseButtonDown(0)) {
					this.StartGame();
				}
			}
		} else {
			this.UpdateTime();
		}
	}
	
	void UpdateTime()
	{
		if(Time.time <= 0) {
			return;
		}

		Score.UpdateTimer(Time.deltaTime);
		if(Options.Mode == GameModes.Exercice) {
			this.CheckResult();
		}
		this.DisplayTime();
	}
	
	void DisplayTime()
	{
		float timer = 0f;
		if(Options.Mode == GameModes.Exercice) {
			// Exercise mode counts down from Options.Time and stops at zero. Practice counts up
			// with no limit. A timer of 75.4 shows as "01:15".
			timer = Mathf.Max(Options.Time - Score.Timer, 0f);
		} else {
			timer = Score.Timer;
		}
		this.time.text = Mathf.FloorToInt(timer / 60f).ToString("00") + ":" + Mathf.FloorToInt(timer % 60f).ToString("00");
	}
	
	void CheckResult()
	{
		// The test is strict, so the scene changes on the first frame where the timer is past
		// Time. A MinHits of 0 means a plain practice report, with no win or loss.
		if(Score.Timer > Options.Time) {
			if(Options.MinHits == 0) {
				Application.LoadLevel("PracticeReport");
			} else if(Score.Hits < Options.MinHits) {
				Application.LoadLevel("Defeat");
			} else {
				Application.LoadLevel("Victory");
			}
		}
		// With MinHits above 0, reaching the error limit loses at once, even in the frame where
		// time ran out. A MaxSequencedErrors of 0 is no limit, as in the briefing.
		if(Options.MinHits > 0 && Options.MaxSequencedErrors > 0 && Score.SequencedMisses >= Options.MaxSequencedErrors) {
			Application.LoadLevel("Defeat");
		}
	}
}
