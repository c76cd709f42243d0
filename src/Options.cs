/*
 * Holds game settings in one lazily created instance that is reached through static properties.
 * Reset drops that instance, so the next read rebuilds it with the field defaults below. The Clef,
 * Scale, Root, FixRoot and Type setters also copy their value into the current Range.
 * CalculateRange replaces the Range and then reassigns those settings so that the new Range
 * receives them. Setting Difficulty loads timing and scoring values from a text resource, so
 * InputMode must already be set.
 */
using System;
using UnityEngine;

public class Options
{
	/// <summary>
	/// Stays null until the first property access, and becomes null again after Reset.
	/// </summary>
	private static Options _instance = null;
	private static Options instance {
		get {
			if(_instance == null) {
				_instance = new Options();
			}
			return _instance;
		}
	}
	public static void Reset() {
		_instance = null;
	}
	
	private GameModes mode;
	private Types type;
	private bool comp = false;
	private HearingTypes hearingType;
	private Scales scale;
	private bool fix = false;
	private Clefs clef;
	private InputModes inputMode = InputModes.Basic;
	private CompleteNote root = NoteArrays.SimpleNotes[0];
	private Range range = new Range(new int[] { 21, 59 });
	
	private int difficulty;
	private int level;
	
	private float time = 60f;
	private bool showHints = false;
	private bool showDegrees = false;
	private float rightTime = 0.5f;
	private float errorTime = 2f;
	
	// Error Criteria
	private int maxSequencedErrors = 3;
	private int minHits = 15;
	private string theoryFile = string.Empty;

	private Options() {
	}

	public static GameModes Mode {
		get { return instance.mode; }
		set {
			instance.mode = value;
		}
	}
	
	public static InputModes InputMode {
		get { return instance.inputMode; }
		set {
			instance.inputMode = value;
		}
	}
	
	public static bool Comp {
		get { return instance.comp; }
		set {
			instance.comp = value;
		}
	}
	
	public static bool FixRoot
	{
		get { return instance.fix; }
		set {
			instance.fix = value;
			instance.range.FixRoot = instance.fix;
		}
	}
	
	public static Types Type {
		get { return instance.type; }
		set {
			instance.type = value;
			instance.range.Type = instance.type;
		}
	}
	
	public static HearingTypes HearingType {
		get { return instance.hearingType; }
		set {
			instance.hearingType = value;
		}
	}
	
	public static Scales Scale {
		get { return instance.scale; }
		set {
			instance.scale = value;
			instance.range.Scale = instance.scale;
		}
	}
	
	public static CompleteNote Root {
		get { return instance.root; }
		set {
			instance.root = value;
			instance.range.RootNote = instance.root;
		}
	}
	
	public static Clefs Clef {
		get { return instance.clef; }
		set {
			instance.clef = value;
			instance.range.Clef = instance.clef;
		}
	}
	
	public static Range Range {
		get { return instance.range; }
		set { instance.range = value; }
	}

	public static int Difficulty {
		get { return instance.difficulty; }
		set {
			instance.difficulty = value;
			// Loading happens on assignment, using the input mode current at that moment.
			Options.Load(instance.difficulty);
		}
	}
	
	public static int Level {
		get { return instance.level; }
		set {
			instance.level = value;
		}
	}
	
	public static void Load(int level) {
		// A level of -1 keeps the current timing and scoring values.
		if(level == -1) {
			return;
		}
		
		int mode = (int) instance.inputMode;
		// The path joins the input mode number and the level, so mode 1 and level 3 give
		// "Difficulty/13". If no asset is found, difficulty is null and the next line throws.
		TextAsset difficulty = Resources.Load("Difficulty/" + mode.ToString() + level.ToString(), typeof(TextAsset)) as TextAsset;
		// The resource needs six lines, in this order: time, minimum hits, maximum sequenced
		// errors, error time, hints flag, degrees flag. A missing or unparsable line throws.
		string[] data = difficulty.text.Split('\n');
		instance.time = float.Parse(data[0]);
		instance.minHits = int.Parse(data[1]);
		instance.maxSequencedErrors = int.Parse(data[2]);
		instance.errorTime = float.Parse(data[3]);
		instance.showHints = bool.Parse(data[4]);
		instance.showDegrees = bool.Parse(data[5]);
	}
	
	public static float Time {
		get { return instance.time; }
		set {
			instance.time = value;
		}
	}
	
	public static float ErrorTime {
		get { return instance.errorTime; }
		set { instance.errorTime = value; }
	}
	
	public static float RightTime {
		get { return instance.rightTime; }
		set { instance.rightTime = value; }
	}
	
	public static int MaxSequencedErrors {
		get { return instance.maxSequencedErrors; }
		set { instance.maxSequencedErrors = value; }
	}
	
	public static int MinHits {
		get { return instance.minHits; }
		set { instance.minHits = value; }
	}
	
	public static bool ShowHints {
		get { return instance.showHints; }
		set { instance.showHints = value; }
	}
	
	public static bool ShowDegrees {
		get { return instance.showDegrees; }
		set { instance.showDegrees = value; }
	}
	
	public static string TheoryFile {
		get { return instance.theoryFile; }
		set { instance.theoryFile = value; }
	}
	
	public static void CalculateRange() {
		int[] notesRange = { 2, 36 };
		switch(instance.inputMode) {
			case InputModes.ToneSemitone:
				instance.range = new Range(notesRange, true, new int[] { -2, -1, 1, 2 }, false);
				break;
			case InputModes.Basic:
			case InputModes.Complete:
				if(instance.comp) {
					instance.range = new Range(notesRange, true, new int[] { -23, 23 }, true);
				} else {
					instance.range = new Range(notesRange, true, new int[] { -12, 12 }, true);
				}
				break;
			case InputModes.Hearing:
				int[] intervals = { -12, 12 };
				bool walkThrough = true;
				
				// The default of -12 to 12 with walkThrough true remains for any hearing type
				// other than the three tested here.
				if(instance.hearingType == HearingTypes.TonesSemitones) {
					intervals = new int[] { -2, -1, 1, 2 };
					walkThrough = false;
				}
				if(instance.hearingType == HearingTypes.Triads) {
					intervals = new int[] { -12, -7, -4, 0, 4, 7, 12 };
					walkThrough = false;
				} else if(instance.hearingType == HearingTypes.Natural) {
					intervals = new int[] { -12, -11, -9, -7, -5, -4, -2, 0, 2, 4, 5, 7, 9, 11, 12 };
					walkThrough = false;
				}
				instance.range = new Range(new int[] { 2, 36 }, true, intervals, walkThrough);
				break;
		}
		// These self-assignments copy clef, scale, root, fix and type into the newly built Range.
		// The HearingType and Comp setters only store their values.
		Options.Clef = Options.Clef;
		Options.Scale = Options.Scale;
		Options.Root = Options.Root;
		Options.FixRoot = Options.FixRoot;
		Options.HearingType = Options.HearingType;
		Options.Type = Options.Type;
		Options.Comp = Options.Comp;
	}
	
	/// <summary>
	/// Lists five settings and leaves out ShowDegrees. Because it is static, callers must call it
	/// as Options.ToString().
	/// </summary>
	public static string ToString() {
		string result = string.Empty;
		result += "Time: " + instance.time + "\n";
		result += "Min Hits: " + instance.minHits + "\n";
		result += "Max Sequenced Errors: " + instance.maxSequencedErrors + "\n";
		result += "Error Time: " + instance.errorTime + "\n";
		result += "Show Hints: " + instance.showHints + "\n";
		return result;
	}
}
