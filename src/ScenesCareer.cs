/*
 * Builds the career scenes by registering seven builders with Player; each builder lays out
 * objects in reference-screen pixels through the shared Make, Button, Text, Placeholder and Sprite
 * helpers, then only sets fields on the scripts it adds. SelectExerciseMode lays out one row per
 * InputModes value. SelectExercise places six level buttons through Level, each carrying the clef,
 * interval type, scales, roots and hearing range of its round. Indicators puts the same mode and
 * difficulty texts on the difficulty and level screens.
 */
using System;
using UnityEngine;

/// <summary>
/// The career scenes: creating, switching and deleting profiles, the input modes with their
/// difficulty and progress, and the six levels.
/// </summary>
public static partial class Scenes
{
	static partial void RegisterCareer()
	{
		Player.Register("CreateProfile", CreateProfile);
		Player.Register("SwitchProfile", SwitchProfile);
		Player.Register("DeleteProfileConfirm", DeleteProfileConfirm);
		Player.Register("SelectExerciseMode", SelectExerciseMode);
		Player.Register("SelectDifficulty", SelectDifficulty);
		Player.Register("ChangeDifficultyConfirm", ChangeDifficultyConfirm);
		Player.Register("SelectExercise", SelectExercise);
	}

	static void CreateProfile()
	{
		GameObject form = Make("CreateProfile", 0, 0, 960, 640);
		form.AddComponent<CreateProfileController>();
		CreateProfileGUI gui = form.AddComponent<CreateProfileGUI>();
		gui.skin = Skin();
		gui.nameFieldPlaceholder = Placeholder("NameField", 280, 200, 400, 60);
		SendMessageButton ok = Button<SendMessageButton>("OK", 490, 320, 190, 60);
		// OK gets the form object as its target and "CreateProfile" as its message, and that same
		// object also carries the controller and the GUI.
		ok.target = form;
		ok.message = "CreateProfile";
		Button<ProfileCreateCancelButton>("Cancel", 280, 320, 190, 60);
	}

	static void SwitchProfile()
	{
		SwitchProfileGUI gui = Make("SwitchProfile", 0, 0, 960, 640).AddComponent<SwitchProfileGUI>();
		gui.skin = Skin();
		gui.clickAudio = Clip("click");
		gui.listPlaceholder = Placeholder("List", 280, 100, 400, 360);
		// The item and delete placeholders share the list's top row: 280 + 340 = 620, where the
		// delete box starts, and 620 + 60 = 680, which is the list's right edge (280 + 400).
		gui.itemPlaceholder = Placeholder("Item", 280, 100, 340, 60);
		gui.deleteButtonPlaceholder = Placeholder("Delete", 620, 100, 60, 60);
		Button<GoButton>("New", 280, 500, 190, 60).scene = "CreateProfile";
		Button<ProfileClearButton>("Clear", 490, 500, 190, 60);
		Button<GoButton>("Back", 20, 20, 60, 60).scene = "MainMenu";
	}

	static void DeleteProfileConfirm()
	{
		ProfileVariables question = Text("Question", "Excluir o perfil %Name%?", 380, 250).gameObject.AddComponent<ProfileVariables>();
		// types and keys get one entry each and are paired by index, so both arrays must stay the
		// same length.
		question.types = new ProfileVariables.ValueTypes[] { ProfileVariables.ValueTypes.StringValue };
		question.keys = new string[] { "Name" };
		Button<ProfileDeleteButton>("Delete", 490, 320, 140, 60);
		Button<ProfileDeleteCancelButton>("Cancel", 330, 320, 140, 60);
	}

	static void SelectExerciseMode()
	{
		Make("SelectExerciseMode", 0, 0, 960, 640).AddComponent<BGSBehaviour>();
		Text("Name", string.Empty, 380, 30).gameObject.AddComponent<ProfileValue>().key = "Name";
		foreach(InputModes mode in Enum.GetValues(typeof(InputModes))) {
			// Enum.GetValues gives 0 to 3 in declared order, so the rows start at y = 100, 230,
			// 360 and 490; each 110-pixel button leaves a 20-pixel gap.
			float y = 100 + 130 * (int)mode;
			ExerciseModeButton button = Button<ExerciseModeButton>(mode.ToString(), 160, y, 400, 110);
			button.mode = mode;
			// The difficulty text, progress bar (60 pixels down) and change button (25 pixels
			// down, which centres 60 in 110) are children of the mode button.
			Text("Difficulty", string.Empty, 580, y, button.gameObject).gameObject.AddComponent<DifficultyIndicator>();
			Sprite(Make("Progress", 580, y + 60, 200, 40, button.gameObject), "progress").gameObject.AddComponent<ProgressIndicator>();
			Button<ChangeDifficultyButton>("Change", 820, y + 25, 60, 60, button.gameObject);
		}
		Button<GoButton>("Back", 20, 20, 60, 60).scene = "MainMenu";
	}

	static void SelectDifficulty()
	{
		Indicators();
		for(int i = 0; i < Difficulties.Labels.Length; i++) {
			// The index i is the stored difficulty, and the buttons sit 100 pixels apart from y =
			// 160, one for each label.
			Button<DifficultyButton>("Difficulty" + i, 330, 160 + 100 * i, 300, 80).difficulty = i;
		}
		Button<GoButton>("Back", 20, 20, 60, 60).scene = "SelectExerciseMode";
	}

	static void ChangeDifficultyConfirm()
	{
		Text("Difficulty", string.Empty, 380, 220).gameObject.AddComponent<DifficultyIndicator>();
		Button<ChangeDifficultyConfirmButton>("Confirm", 490, 320, 140, 60);
		Button<GoButton>("Cancel", 330, 320, 140, 60).scene = "SelectDifficulty";
	}

	static void SelectExercise()
	{
		Indicators();
		// The arguments are level, clef, type, comp, scales, roots, fixRoot and hearing range.
		// Only level 2 fixes the root, and only level 6 sets comp and takes every Fifties value.
		Level(1, Clefs.Treble, Types.AscMelodic, false, new[] { Scales.DiatonicMajor }, new[] { Fifties.C }, false, HearingTypes.TonesSemitones);
		Level(2, Clefs.Bass, Types.AllMelodic, false, new[] { Scales.DiatonicMajor, Scales.DiatonicMinor }, new[] { Fifties.C, Fifties.G, Fifties.F }, true, HearingTypes.Triads);
		Level(3, Clefs.Treble, Types.Harmonic, false, new[] { Scales.DiatonicMajor, Scales.DiatonicMinor }, new[] { Fifties.C, Fifties.G, Fifties.D, Fifties.F, Fifties.BFlat }, false, HearingTypes.Triads);
		Level(4, Clefs.Alto, Types.AllMelodic, false, new[] { Scales.DiatonicMajor, Scales.DiatonicMinor }, new[] { Fifties.C, Fifties.G, Fifties.D, Fifties.A, Fifties.F, Fifties.BFlat, Fifties.EFlat }, false, HearingTypes.Natural);
		Level(5, Clefs.Bass, Types.All, false, new[] { Scales.Chromatic }, new[] { Fifties.C, Fifties.G, Fifties.F }, false, HearingTypes.Natural);
		Level(6, Clefs.Alto, Types.All, true, new[] { Scales.Chromatic, Scales.DiatonicMajor, Scales.DiatonicMinor }, (Fifties[])Enum.GetValues(typeof(Fifties)), false, HearingTypes.Chromatic);
		Button<GoButton>("Back", 20, 20, 60, 60).scene = "SelectExerciseMode";
	}

	/// <summary>The current input mode and its saved difficulty.</summary>
	static void Indicators()
	{
		Text("Mode", string.Empty, 380, 30).gameObject.AddComponent<InputModeIndicator>();
		// Only this difficulty indicator sets current; the ones in SelectExerciseMode and
		// ChangeDifficultyConfirm keep the default.
		Text("Difficulty", string.Empty, 380, 80).gameObject.AddComponent<DifficultyIndicator>().current = true;
	}

	/// <summary>A level's button with its lock, unlock sound and animation, three to a row.</summary>
	static void Level(int level, Clefs clef, Types type, bool comp, Scales[] scale, Fifties[] roots, bool fixRoot, HearingTypes hearingType)
	{
		// Three levels to a row: level 5 gives (5-1)%3 = 1, so x = 390, and (5-1)/3 = 1, so y =
		// 390. The 180-pixel buttons leave 60-pixel gaps.
		float x = 150 + 240 * ((level - 1) % 3), y = 170 + 220 * ((level - 1) / 3);
		ExerciseButton button = Button<ExerciseButton>("Level" + level, x, y, 180, 180);
		button.level = level;
		button.clef = clef;
		button.type = type;
		button.comp = comp;
		button.scale = scale;
		button.roots = roots;
		button.fixRoot = fixRoot;
		button.hearingType = hearingType;
		button.lockedColor = new Color(0.4f, 0.4f, 0.4f);
		// The 60-pixel lock is drawn at the button's top-right corner: x + 120 + 60 reaches the
		// button's right edge.
		button.lockSymbol = Sprite(Make("Lock", x + 120, y, 60, 60, button.gameObject), "lock").gameObject;
		button.gameObject.AddComponent<AudioSource>().clip = Clip("unlock");
		button.gameObject.AddComponent<Animation>();
	}
}
