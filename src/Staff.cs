using UnityEngine;
using System.Collections;

/// <summary>
/// Draws the two notes on the staff, plays them, and checks the learner's answer in the active
/// input mode.
/// </summary>
public class Staff : MonoBehaviour {
	
	private const float NOTE_DEGREE_ACCIDENT_X = -0.1837106f;
	private const float NOTE_DEGREE_NOACCIDENT_X = -0.1584241f;
	private const float NOTE_DEGREE_NEAR_X = -0.2283049f;
	private const float NOTE_ACCIDENT_OFFSET_NEAR_X = -0.2503659f;
	private const float NOTE_INTERVAL_ACCIDENT_OFFSET_NEAR_X = -0.2226643f;
	private const float MELODIC_TIME = 0.5f;
	private const float HARMONIC_TIME = 0f;
	private const float HARMONIC_SPACE = 0.045f;
	/// <summary>
	/// Staff indices count natural-note steps from the clef's first note, so accidentals share a
	/// line or space with their natural.
	/// </summary>
	private const int BOTTOM_SPACE_INDEX = 6;
	private const int TOP_SPACE_INDEX = 16;
	private const int TOP_SPACE_GRAND_INDEX = 28;
	private const int MIDDLE_C_INDEX = 17;
	
	public Texture[] accidentTextures;
	
	public Transform note;
	public Transform noteAccident;
	public Transform noteSecond;
	public Transform noteSecondAccident;
	public Transform noteRef;
	
	public Transform[] auxiliarLines;
	public Transform[] auxiliarLinesSecond;
	
	public TextMesh noteDegree;
	public TextMesh secondDegree;
	
	public AudioClip[] noteAudios;
	public Transform buttonsToneSemitone;
	public Transform buttonsBasic;
	public Transform buttonsBasicComp;
	public Transform buttonsComplete;
	public Transform buttonsCompleteComp;
	public Transform buttonsCompleteQuality;
	public CompleteBackToIntervalButton buttonCompleteSelected;
	
	private Transform buttons;
	
	private CompleteNote rootNote;
	private int rootNoteIndex;
	private CompleteNote intervalNote;
	private int intervalNoteIndex;
	
	private float noteSpacing;
	private float noteFloor;
	private bool isPlayingNotes;
	private float topSpaceIndex = TOP_SPACE_INDEX;
	
	private int completeSelectedInterval;
	
	private float melodicIntervalNoteX;
	private float melodicIntervalAuxiliarLineX;
	private float accidentRootX;
	private float accidentIntervalX;
	
	private float noteRootOriginalX;
	private float noteIntervalOriginalX;
	
	void Start () {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
		Options.CalculateRange();
		
		noteFloor = note.position.y;
		// This is the distance of one staff step, taken from a reference note placed at the top
		// space. After measuring, the reference note is hidden.
		noteSpacing = (noteRef.position.y - noteFloor) / (topSpaceIndex - BOTTOM_SPACE_INDEX);
		
		noteRef.gameObject.SetActiveRecursively(false);
		
		// The floor moves down two steps for every ledger line, so that notes under the staff get
		// non-negative indices.
		noteFloor -= auxiliarLines.Length * 2 * noteSpacing;
		
		melodicIntervalNoteX = noteSecond.position.x;
		melodicIntervalAuxiliarLineX = auxiliarLinesSecond[0].position.x;
		
		// The accidental offsets are stored as distances from the note, so they can be re-applied
		// after the notes move.
		accidentRootX = note.position.x - noteAccident.position.x;
		accidentIntervalX = noteSecond.position.x - noteSecondAccident.position.x;
		
		noteRootOriginalX = note.position.x;
		noteIntervalOriginalX = noteSecond.position.x;
		
		// Uses the correct buttons.
		switch (Options.InputMode) {
		case InputModes.ToneSemitone:
			buttons = buttonsToneSemitone;
			break;
		case InputModes.Basic:
			if (Options.Comp) {
				buttons = buttonsBasicComp;
			}
			else {
				buttons = buttonsBasic;
			}
			break;
		case InputModes.Complete:
			if (Options.Comp) {
				buttons = buttonsCompleteComp;
			}
			else {
				buttons = buttonsComplete;
			}
			break;
		}
		// Any input mode other than these three leaves buttons null, and this line would then
		// fail.
		buttons.gameObject.SetActiveRecursively(true);
		
		Hide();
	}
	
	/// <summary>
	/// Delays the next right shuffle for the correct amount of time.
	/// </summary>
	/// <returns>The right shuffle.</returns>
	IEnumerator DelayedRightShuffle() {
		// This waits before the next question so the green highlight stays visible.
		yield return new WaitForSeconds(Options.RightTime);
		Shuffle();
	}
	
	/// <summary>
	/// Delays the shuffle when an user makes an input.
	/// </summary>
	/// <returns>The wrong shuffle.</returns>
	IEnumerator DelayedWrongShuffle() {
		yield return new WaitForSeconds(Options.ErrorTime);
		// A miss is counted only after the delay, together with the reshuffle.
		Score.AddMiss();
		Shuffle();
	}
	
	/// <summary>
	/// Positions the note.
	/// </summary>
	/// <param name='noteTransform'>Note transform.</param>
	/// <param name='accidentTransform'>Accident transform.</param>
	/// <param name='note'>Note.</param>
	/// <param name='accident'>Accident.</param>
	private void PositionNote(Transform noteTransform, Transform accidentTransform, CompleteNote note, Accidents accident) {
		// Gets the position of the note in the staff.
		int staffIndex = GetNoteStaffIndex(note);
		// Positions the note on the staff.
		Vector3 notePosition = noteTransform.position;
		// The y position is linear in the staff index. Index 0 sits at noteFloor.
		notePosition.y = noteFloor + noteSpacing * staffIndex;
		noteTransform.position = notePosition;
		
		// Places the correct accident.
		switch (accident) {
		case Accidents.None:
			// Hide any accidents.
			accidentTransform.gameObject.SetActiveRecursively(false);
			break;
		case Accidents.Sharp:
			// Show and update the correct accident.
			accidentTransform.gameObject.SetActiveRecursively(true);
			accidentTransform.renderer.material.mainTexture = accidentTextures[0];
			break;
		case Accidents.Flat:
			// Show and update the correct accident.
			accidentTransform.gameObject.SetActiveRecursively(true);
			accidentTransform.renderer.material.mainTexture = accidentTextures[1];
			break;
		case Accidents.Natural:
			// Show and update the correct accident.
			accidentTransform.gameObject.SetActiveRecursively(true);
			accidentTransform.renderer.material.mainTexture = accidentTextures[2];
			break;
		}
	}
	
	/// <summary>
	/// Gets the position of a note in a simple staff.
	/// </summary>
	/// <returns>The note staff index.</returns>
	/// <param name='note'>Note.</param>
	private int GetNoteStaffIndex(CompleteNote note) {
		int index = 0;
		// Search the note on the range.
		for (int i = NoteArrays.NoteOffsetForClef[(int)Options.Clef]; i < NoteArrays.AllNotes.Length; i++) {
			CompleteNote n = NoteArrays.AllNotes[i];
			// If found...
			if (n.Note == note.Note && n.Octave == note.Octave) {
				// Stop the loop.
				break;
			}
			// If not...
			else {
				// If the note is not an accident...
				if (n.Accident == Accidents.None) {
					// Increase the position.
					index++;
				}
			}
		}
		
		return index;
	}
	
	/// <summary>
	/// Play a note audio.
	/// </summary>
	/// <param name='index'>Note index in the list of all notes.</param>
	private void SoundNote(int index) {
		audio.PlayOneShot(noteAudios[index]);
	}
	
	/// <summary>
	/// Shuffle the notes and interval.
	/// </summary>
	public void Shuffle() {
		// Reset the notes postions.
		Vector3 rootPosition = note.position;
		// This undoes the harmonic-mode shift and the rightward nudge from the previous round
		// before the new layout is computed.
		rootPosition.x = noteRootOriginalX;
		note.position = rootPosition;
		Vector3 intervalPosition = noteSecond.position;
		intervalPosition.x = noteIntervalOriginalX;
		noteSecond.position = intervalPosition;
		
		CompleteNote[] interval = Options.Range.RandomNoteInterval();
		rootNote = interval[0];
		rootNoteIndex = GetNoteStaffIndex(rootNote);
		PositionNote(note, noteAccident, rootNote, rootNote.Accident);
		
		Vector3 degreePosition = noteDegree.transform.position;
		// The degree label moves when the root shows an accidental, so the two don't overlap.
		if (noteAccident.gameObject.active) {
			degreePosition.x = NOTE_DEGREE_ACCIDENT_X;
		}
		else {
			degreePosition.x = NOTE_DEGREE_NOACCIDENT_X;
		}
		noteDegree.transform.position = degreePosition;
		
		intervalNote = interval[1];
		intervalNoteIndex = GetNoteStaffIndex(intervalNote);
		// Test for note with accident equals to root note. 
		Accidents rootAccident = rootNote.Accident;
		Accidents intervalAccident = intervalNote.Accident;
		// If both notes sit on the same staff position, the second note's sign must cancel or
		// repeat the root's. A plain note after a sharp or flat needs a natural, and the same sign
		// again is redundant.
		if (rootNote.Note == intervalNote.Note && rootNote.Octave == intervalNote.Octave) {
			// If there is an accident in the root note...
			if (rootAccident != Accidents.None) {
				// If there is no accident in the interval note...
				if (intervalAccident == Accidents.None) {
					// Shows a natural in the interval note.
					intervalAccident = Accidents.Natural;
				}
				// If there is an accident in the interval note and
				// it is the same as the accident in the root note
				// replace it with no accident.
				else if (intervalAccident == rootAccident) {
					intervalAccident = Accidents.None;
				}
			}
		}
		PositionNote(noteSecond, noteSecondAccident, intervalNote, intervalAccident);
		
		ShowDegrees();
		
		Show();
		
		UpdateAuxiliarLines();
		
		// Sounds are played before harmonic positioning, so the audio doesn't depend on the
		// layout.
		PlaySounds();
		
		if (Options.InputMode == InputModes.Complete) {
			BackToCompleteInterval();
		}
		
		// Unlock all buttons.
		buttons.BroadcastMessage("Unlock");
		
		// This runs last because it reads which accidentals are active, and ShowDegrees and Show
		// must have run first.
		PositionNotesForHarmonics();
	}
	
	/// <summary>
	/// Shows the degree indicators.
	/// </summary>
	private void ShowDegrees() {
		// If there is no major scale or the user do not want to see the degrees indicators...
		if (Options.Scale == Scales.Chromatic || Options.ShowDegrees == false) {
			noteDegree.gameObject.SetActiveRecursively(false);
			secondDegree.gameObject.SetActiveRecursively(false);
			return;
		}
		
		// There are eight labels, so GetDegree is expected to return 0 to 7.
		string[] degrees = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII" };
		
		noteDegree.gameObject.SetActiveRecursively(true);
		secondDegree.gameObject.SetActiveRecursively(true);
		
		CompleteNote root = Options.Root;
		
		// If the user is using minor scale...
		if (Options.Scale == Scales.DiatonicMinor) {
			// Use the equivalent rott in the major scale.
			root = NoteArrays.GetEquivalentRootNoteInMinorScale(root);
		}
		
		// Sets the degrees indicators, using the root note as base.
		noteDegree.text = degrees[NoteArrays.GetDegree(root, rootNote)];
		secondDegree.text = degrees[NoteArrays.GetDegree(root, intervalNote)];
	}
	
	/// <summary>
	/// Positions the notes for harmonics.
	/// </summary>
	private void PositionNotesForHarmonics() {
		Vector3 accidentPosition;
		accidentPosition = noteAccident.position;
		accidentPosition.x = note.position.x - accidentRootX;
		noteAccident.position = accidentPosition;
		accidentPosition = noteSecondAccident.position;
		accidentPosition.x = noteSecond.position.x - accidentIntervalX;
		noteSecondAccident.position = accidentPosition;
		
		// The interval in staff steps: 0 is a unison and 1 is a second.
		int intervalIndex = Mathf.Abs(GetNoteStaffIndex(rootNote) - GetNoteStaffIndex(intervalNote));
		
		float newNotePositionX, newAuxiliarLinePositionX;
		
		// If is harmonic...
		if (Options.Range.TurnType == Types.Harmonic) {
			// Position the second note near the first one.
			// Only when it is close.
			float space = 0;
			// Only unisons and seconds get a small offset, so that two stacked noteheads stay
			// distinguishable.
			if (intervalIndex < 2) {
				space = HARMONIC_SPACE;
			}
			newNotePositionX = note.position.x + space;
			newAuxiliarLinePositionX = auxiliarLines[0].position.x + space;
		}
		else {
			// Restores the original position, because the user can go
			// from harmonic to melodic.
			newNotePositionX = melodicIntervalNoteX;
			newAuxiliarLinePositionX = melodicIntervalAuxiliarLineX;
		}
		Vector3 position = noteSecond.position;
		position.x = newNotePositionX;
		noteSecond.position = position;
		
		foreach (Transform auxiliar in auxiliarLinesSecond) {
			position = auxiliar.position;
			position.x = newAuxiliarLinePositionX;
			auxiliar.position = position;
		}
		
		// If the interval is a second...
		if (Options.Range.TurnType == Types.Harmonic) {
			// Accidentals are moved near the noteheads only for unisons and seconds that show an
			// accidental on the second note.
			if (intervalIndex < 2) {
				// And there is an accident present in it...
				if (noteSecondAccident.gameObject.active) {
					// If it is a unison…
					if (intervalIndex == 0) {
						// And the root has no accident...
						if (noteAccident.gameObject.active == false) {
							// Shows a natural to separate
							// the notes horizontaly.
							noteAccident.gameObject.SetActiveRecursively(true);
							noteAccident.renderer.material.mainTexture = accidentTextures[2];
						}
					}
					
					// Position the accident of the root note near
					// the note.
					accidentPosition = noteAccident.position;
					accidentPosition.x = NOTE_ACCIDENT_OFFSET_NEAR_X;
					noteAccident.position = accidentPosition;
					// Position the second accident near the second note.
					accidentPosition = noteSecondAccident.position;
					accidentPosition.x = NOTE_INTERVAL_ACCIDENT_OFFSET_NEAR_X;
					noteSecondAccident.position = accidentPosition;
					
					// If the root note has an accident...
					if (noteAccident.gameObject.active) {
						// Position the degree indicator around the accident of the root note.
						Vector3 noteDegreePosition = noteDegree.transform.position;
						noteDegreePosition.x = NOTE_DEGREE_NEAR_X;
						noteDegree.transform.position = noteDegreePosition;
					}
					// If only the interval note has an accident...
					else if (noteSecondAccident.gameObject.active) {
						// Position the degree indicator around the accident of the interval note.
						Vector3 noteDegreePosition = noteDegree.transform.position;
						noteDegreePosition.x = NOTE_DEGREE_ACCIDENT_X;
						noteDegree.transform.position = noteDegreePosition;
					}
				}
			}
			
			// Move to the right side to alocate buttons on the left.
			note.Translate(Vector3.right * 0.05f);
			noteSecond.Translate(Vector3.right * 0.05f);
		}
	}
	
	/// <summary>
	/// Plays the notes sound of root note and interval note.
	/// </summary>
	private void PlaySounds() {
		// If is already playing the sound...
		if (isPlayingNotes) {
			// Do nothing.
			return;
		}
		
		// Play root note.
		SoundNote(NoteArrays.GetIndexOfNote(rootNote));
		
		// If is harmonic...
		if (Options.Range.TurnType == Types.Harmonic) {
			// Play it right away.
			SoundNote(NoteArrays.GetIndexOfNote(intervalNote));
		}
		// If is melodic...
		else {
			// Play with a delay.
			StartCoroutine("SoundSecondNote");
		}
	}
	
	/// <summary>
	/// Plays the interval note with a delay.
	/// </summary>
	/// <returns>The second note sound.</returns>
	private IEnumerator SoundSecondNote() {
		// The flag is cleared only after the second note sounds. Stopping the coroutine early
		// would leave replay blocked.
		isPlayingNotes = true;
		yield return new WaitForSeconds(MELODIC_TIME);
		SoundNote(NoteArrays.GetIndexOfNote(intervalNote));
		isPlayingNotes = false;
	}
	
	/// <summary>
	/// Checks if the auxiliar lines show or hide.
	/// </summary>
	private void UpdateAuxiliarLines() {
		UpdateAuxiliarLines(auxiliarLines, rootNoteIndex);
		UpdateAuxiliarLines(auxiliarLinesSecond, intervalNoteIndex);
	}
	
	/// <summary>
	/// Checks if the auxiliar lines show or hide.
	/// </summary>
	/// <param name='array'>Array.</param>
	/// <param name='index'>Index.</param>
	private void UpdateAuxiliarLines(Transform[] array, int index) {
		for (int i = 0; i < array.Length; i++) {
			Transform auxiliar = array[i];
			
			Vector3 position = auxiliar.position;
			// If the note is above...
			if (index > topSpaceIndex + (i * 2)) {
				auxiliar.gameObject.SetActiveRecursively(true);
				position.y = noteFloor + (noteSpacing * (topSpaceIndex + 1 + (i * 2)));
				auxiliar.position = position;
			}
			// If the note is below...
			else if (index < BOTTOM_SPACE_INDEX - (i * 2)) {
				auxiliar.gameObject.SetActiveRecursively(true);
				position.y = noteFloor + (noteSpacing * (BOTTOM_SPACE_INDEX - 1 - (i * 2)));
				auxiliar.position = position;
			}
			// If the note is on the staff...
			else {
				auxiliar.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// Hide all notes
	/// </summary>
	public void Hide() {
		note.renderer.enabled = false;
		noteSecond.renderer.enabled = false;
		
		// This assumes both ledger-line arrays have the same length.
		for (int i = 0; i < auxiliarLines.Length; i++) {
			Transform auxiliar = auxiliarLines[i];
			auxiliar.gameObject.SetActiveRecursively(false);
			auxiliar = auxiliarLinesSecond[i];
			auxiliar.gameObject.SetActiveRecursively(false);
		}
		
		noteAccident.gameObject.SetActiveRecursively(false);
		noteSecondAccident.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Show all note.
	/// </summary>
	public void Show() {
		note.renderer.enabled = true;
		noteSecond.renderer.enabled = true;
	}
	
	/// <summary>
	/// Checks the input in tone and semitone mode.
	/// </summary>
	/// <param name='interval'>Interval.</param>
	/// <param name='button'>Button.</param>
	public void InputToneSemitone(int interval, ToneSemitoneButton button) {
		// In this mode the answer is the semitone distance, and the button for the correct answer
		// is looked up by its child name.
		int expectedInterval = NoteArrays.GetInterval(rootNote, intervalNote);
		Debug.Log("Input: " + interval + " Expected: " + expectedInterval);
		// If the user was right...
		if (expectedInterval == interval) {
			button.PunchColor(Color.green);
			Score.AddHit();
			StartCoroutine("DelayedRightShuffle");
		}
		// If the user was wrong...
		else {
			button.PunchColor(Color.red);
			button.audio.Play();
			// Show the correct input.
			buttons.FindChild(expectedInterval.ToString()).GetComponent<ToneSemitoneButton>().PunchColor(Color.green);
			StartCoroutine("DelayedWrongShuffle");
		}
	}
	
	/// <summary>
	/// Checks the input in basic mode.
	/// </summary>
	/// <param name='interval'>Interval.</param>
	/// <param name='button'>Button.</param>
	public void InputBasic(int interval, BasicButton button) {
		// Basic mode compares staff steps, not semitones, so accidentals don't change the expected
		// answer.
		int expectedInterval = Mathf.Abs(GetNoteStaffIndex(rootNote) - GetNoteStaffIndex(intervalNote));
		Debug.Log("Input: " + interval + " Expected: " + expectedInterval);
		// If the user was right...
		if (expectedInterval == interval) {
			button.PunchColor(Color.green);
			Score.AddHit();
			StartCoroutine("DelayedRightShuffle");
		}
		// If the user was wrong...
		else {
			button.PunchColor(Color.red);
			button.audio.Play();
			// Show the correct input.
			buttons.FindChild(expectedInterval.ToString()).GetComponent<BasicButton>().PunchColor(Color.green);
			StartCoroutine("DelayedWrongShuffle");
		}
	}
	
	/// <summary>
	/// Tap event.
	/// </summary>
	private void OnTap() {
		PlaySounds();
	}
	
	/// <summary>
	/// Hide the complete quality buttons and show the interval buttons again.
	/// </summary>
	public void BackToCompleteInterval() {
		buttons.gameObject.SetActiveRecursively(true);
		buttons.BroadcastMessage("Unlock");
		buttonsCompleteQuality.BroadcastMessage("Unlock", SendMessageOptions.DontRequireReceiver);
		buttonsCompleteQuality.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Checks the input in complete mode.
	/// </summary>
	/// <param name='interval'>Interval.</param>
	/// <param name='button'>Button.</param>
	public void InputCompleteInterval(int interval, CompleteIntervalButton button) {
		int expectedInterval = Mathf.Abs(GetNoteStaffIndex(rootNote) - GetNoteStaffIndex(intervalNote));
		// If the user was right...
		if (expectedInterval == interval) {
			// A right interval moves on to the quality buttons. It is not scored until a quality
			// is chosen.
			buttonCompleteSelected.renderer.material = button.renderer.material;
			buttonCompleteSelected.PunchColor(Color.green);
			completeSelectedInterval = interval;
			buttons.gameObject.SetActiveRecursively(false);
			buttonsCompleteQuality.gameObject.SetActiveRecursively(true);
		}
		// If the user was wrong...
		else {
			button.PunchColor(Color.red);
			button.audio.Play();
			// Show the correct input.
			buttons.FindChild(expectedInterval.ToString()).GetComponent<CompleteIntervalButton>().PunchColor(Color.green);
			StartCoroutine("DelayedWrongShuffle");
		}
	}
	
	/// <summary>
	/// Checks the input in complete mode.
	/// </summary>
	/// <param name='interval'>Quality.</param>
	/// <param name='button'>Button.</param>
	public void InputCompleteQuality(IntervalQuality interval, CompleteQualityButton button) {
		bool right = true;
		int intervalIndex = Mathf.Abs(GetNoteStaffIndex(rootNote) - GetNoteStaffIndex(intervalNote));
		int intervalNoteIndex = Mathf.Abs(NoteArrays.GetIndexOfNote(rootNote) - NoteArrays.GetIndexOfNote(intervalNote));
		// The expected semitone distance is the major or perfect size of the interval plus the
		// offset for the chosen quality. A negative result is wrapped into one octave.
		int intervalNoteIndexExpected = NoteArrays.MajorScaleOffsets[intervalIndex % NoteArrays.MajorScaleOffsets.Length] + 
			NoteArrays.GetIntervalQualityOffset(intervalIndex % NoteArrays.MajorScaleOffsets.Length, interval);
		// Uses the positive modulo of the returned value.
		if (intervalNoteIndexExpected < 0) {
			intervalNoteIndexExpected += NoteArrays.SimpleNotes.Length;
		}
		Debug.Log("Current: " + intervalNoteIndex % NoteArrays.SimpleNotes.Length + " Got: " + 
			intervalNoteIndexExpected % NoteArrays.SimpleNotes.Length);
		// The quality is checked only against the interval the learner confirmed in the previous
		// step.
		if (intervalIndex == completeSelectedInterval) {
			// Transforms the original note index to the actual note index excluding accidents.
			int originalIndex = intervalNoteIndex % NoteArrays.SimpleNotes.Length;
			int convertedIndex = intervalNoteIndexExpected % NoteArrays.SimpleNotes.Length;
			// Tests if the quality of the selected note are right.
			if (convertedIndex != originalIndex) {
				right = false;
			}
			
			// There are only two interval families: all the major and the perfect one.
			// Tests if the user selected the correct one.
			switch(completeSelectedInterval % NoteArrays.MajorScaleOffsets.Length) {
			// Steps 0, 3 and 4 within an octave are unison, fourth and fifth. These accept no
			// major or minor answer, and the other steps accept no perfect answer.
			case 0:
			case 3:
			case 4:
				if (interval == IntervalQuality.Major || interval == IntervalQuality.Minor) {
					right = false;
				}
				break;
			default:
				if (interval == IntervalQuality.Perfect) {
					right = false;
				}
				break;
			}
		}
		else {
			right = false;
		}
		
		// If the user was right...
		if (right) {
			button.PunchColor(Color.green);
			buttonCompleteSelected.PunchColor(Color.green);
			Score.AddHit();
			StartCoroutine("DelayedRightShuffle");
		}
		// If the user was wrong...
		else {
			button.audio.Play();
			button.PunchColor(Color.red);
			buttonCompleteSelected.PunchColor(Color.red);
			// Show the correct input.
			string qualityLabel = NoteArrays.GetIntervalQuality(completeSelectedInterval % NoteArrays.MajorScaleOffsets.Length, intervalNoteIndex % NoteArrays.SimpleNotes.Length);
			Debug.Log("Quality: " + qualityLabel);
			buttonsCompleteQuality.FindChild(qualityLabel).GetComponent<CompleteQualityButton>().PunchColor(Color.green);
			StartCoroutine("DelayedWrongShuffle");
		}
	}
}
