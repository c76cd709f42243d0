/*
 * Registers the practice screens. The single-choice steps go through PracticeStep, which makes a
 * button for each choice name and passes the index to a lambda that sets that button's field.
 * Roots get their own builder for key labels. The theory, credits and four older setup screens
 * each get a GUI with a skin, placeholders and a SendButton that targets the GUI's object.
 */
using System;
using UnityEngine;

/// <summary>
/// The practice setup screens, the theory page, the credits and the older setup screens.
/// </summary>
public static partial class Scenes
{
	static partial void RegisterPractice()
	{
		Player.Register("SelectMode", SelectMode);
		// Casting the index works because HearingTypes, Scales and Clefs declare no explicit
		// values, so GetNames order matches values 0, 1, 2 and so on.
		Player.Register("PracticeSelectHearingRange", () => PracticeStep<PracticeHearingRangeButton>(Enum.GetNames(typeof(HearingTypes)), (b, i) => b.hearingType = (HearingTypes)i));
		Player.Register("PracticeSelectType", () => PracticeStep<PracticeSelectTypeButton>(Enum.GetNames(typeof(Types)), (b, i) => b.type = (Types)i));
		// Index 1 is the second name, so only "Comp" sets comp, just as only "Fix" sets fix below.
		Player.Register("PracticeSelectComp", () => PracticeStep<PracticeCompButton>(new[] { "Simple", "Comp" }, (b, i) => b.comp = i == 1));
		Player.Register("PracticeSelectScale", () => PracticeStep<PracticeScaleButton>(Enum.GetNames(typeof(Scales)), (b, i) => b.scale = (Scales)i));
		Player.Register("PracticeSelectRoot", PracticeSelectRoot);
		Player.Register("PracticeSelectFix", () => PracticeStep<PracticeFixButton>(new[] { "Free", "Fix" }, (b, i) => b.fix = i == 1));
		Player.Register("PracticeSelectClef", () => PracticeStep<PracticeClefButton>(Enum.GetNames(typeof(Clefs)), (b, i) => b.clef = (Clefs)i));
		Player.Register("Theory", Theory);
		Player.Register("About", About);
		Player.Register("SelectType", SelectType);
		Player.Register("SelectScale", SelectScale);
		Player.Register("SelectClef", SelectClef);
		Player.Register("PracticeSettings", PracticeSettings);
	}

	static void SelectMode()
	{
		string[] modes = Enum.GetNames(typeof(InputModes));
		for(int i = 0; i < modes.Length; i++) {
			// Modes are spaced 160 pixels apart from x = 180 (180, 340, 500, 660), and each cast
			// relies on the InputModes declaration order.
			Button<ModeButton>(modes[i], 180 + i * 160, 260, 140, 100).mode = (InputModes)i;
		}
		Button<GoButton>("Back", 20, 20, 60, 60).scene = "MainMenu";
	}

	/// <summary>A practice setup step: a button per choice (set by its index), the back button and the breadcrumb.</summary>
	static void PracticeStep<T>(string[] choices, Action<T, int> choose) where T : Component
	{
		for(int i = 0; i < choices.Length; i++) {
			// Five buttons to a row, 125 pixels across and 100 down: i = 7 gives x = 180 + 2*125 =
			// 430 and y = 200 + 100 = 300.
			choose(Button<T>(choices[i], 180 + i % 5 * 125, 200 + i / 5 * 100, 110, 80), i);
		}
		Button<PracticeBackButton>("Back", 20, 20, 60, 60);
		Text("Selection", string.Empty, 700, 20).gameObject.AddComponent<PracticeSelectionIndicator>();
	}

	static void PracticeSelectRoot()
	{
		CompleteNote[] minor = NoteArrays.EquivalentFifthCycleMinor;
		// minor[i] is read at the same index as the major key, so EquivalentFifthCycleMinor must
		// be at least as long as CompleteFifthCycle.
		PracticeStep<PracticeRootButton>(Array.ConvertAll(NoteArrays.CompleteFifthCycle, NoteName), (b, i) => {
			b.noteIndex = i;
			b.minorTexture = Tex(NoteName(minor[i]) + "m");
			GameObject label = new GameObject("Key");
			label.transform.parent = b.transform;
			label.transform.position = b.transform.position;
			// The child label shows the button's name, which is the key name from choices, and the
			// button's own renderer is hidden so that only the label is drawn.
			Sprite(label, b.name);
			b.renderer.enabled = false;
		});
	}

	static void Theory()
	{
		TheoryGUI theory = Make("Theory", 0, 0, 960, 640).AddComponent<TheoryGUI>();
		theory.skin = Skin();
		theory.contentPlaceholder = Placeholder("Content", 100, 40, 760, 560);
		Button<GoButton>("Back", 20, 20, 60, 60).scene = "MainMenu";
	}

	static void About()
	{
		AboutGUI about = Make("About", 0, 0, 960, 640).AddComponent<AboutGUI>();
		about.skin = Skin();
		// Because of the "as" cast, text is null when the "credits" resource is missing or is not
		// a TextAsset.
		about.text = Resources.Load("credits") as TextAsset;
		about.creditsPlaceholder = Placeholder("Credits", 180, 40, 600, 560);
		Button<GoButton>("Back", 20, 20, 60, 60).scene = "MainMenu";
	}

	static void SelectType()
	{
		SelectTypeGUI gui = Make("SelectType", 0, 0, 960, 640).AddComponent<SelectTypeGUI>();
		gui.skin = Skin();
		gui.clickAudio = Clip("click");
		gui.selectTypePlaceholder = Placeholder("Types", 60, 60, 400, 250);
		gui.compTogglePlaceholder = Placeholder("CompToggle", 60, 340, 400, 40);
		gui.selectHearingTypePlaceholder = Placeholder("HearingTypes", 500, 60, 400, 200);
		SendButton(gui, "Continue");
	}

	static void SelectScale()
	{
		SelectScaleGUI gui = Make("SelectScale", 0, 0, 960, 640).AddComponent<SelectScaleGUI>();
		gui.skin = Skin();
		gui.clickAudio = Clip("click");
		gui.selectScalePlaceholder = Placeholder("Scales", 60, 60, 300, 150);
		gui.selectRootPlaceholder = Placeholder("Roots", 400, 60, 500, 300);
		gui.fixRootTogglePlaceholder = Placeholder("FixToggle", 60, 400, 300, 40);
		gui.rootTex = Array.ConvertAll(NoteArrays.CompleteFifthCycle, n => Tex(NoteName(n)));
		// Both texture arrays follow the fifth-cycle indexes; minor names add "m".
		gui.rootMinorTex = Array.ConvertAll(NoteArrays.EquivalentFifthCycleMinor, n => Tex(NoteName(n) + "m"));
		SendButton(gui, "Continue");
	}

	static void SelectClef()
	{
		SelectClefGUI gui = Make("SelectClef", 0, 0, 960, 640).AddComponent<SelectClefGUI>();
		gui.skin = Skin();
		gui.clickAudio = Clip("click");
		gui.selectClefPlaceholder = Placeholder("Clefs", 180, 200, 600, 200);
		gui.clefs = ClefArt();
		SendButton(gui, "Continue");
	}

	static void PracticeSettings()
	{
		GameObject settings = Make("PracticeSettings", 0, 0, 960, 640);
		settings.AddComponent<PracticeSettingsController>();
		PracticeSettingsGUI gui = settings.AddComponent<PracticeSettingsGUI>();
		gui.skin = Skin();
		gui.clickAudio = Clip("click");
		gui.clefs = ClefArt();
		gui.selectClefPlaceholder = Placeholder("Clefs", 180, 60, 600, 200);
		gui.rangeLinesTogglePlaceholder = Placeholder("Lines", 180, 300, 300, 40);
		gui.rangeSpacesTogglePlaceholder = Placeholder("Spaces", 180, 360, 300, 40);
		gui.rangeAuxTogglePlaceholder = Placeholder("Ledger", 180, 420, 300, 40);
		// Unlike the other screens, this one's button sends "PlayPractice".
		SendButton(gui, "PlayPractice");
	}

	/// <summary>Clef art in the order of the Clefs enum.</summary>
	static Texture[] ClefArt()
	{
		// The textures are named Treble, Bass and Alto, in declaration order.
		return Array.ConvertAll(Enum.GetNames(typeof(Clefs)), Tex);
	}

	/// <summary>The button that sends the screen its message onward.</summary>
	static void SendButton(Component gui, string message)
	{
		// The button is named after its message and sits 20 pixels from the bottom-right corner
		// (780 + 160 = 940, 550 + 70 = 620), matching the Back buttons' margin.
		SendMessageButton send = Button<SendMessageButton>(message, 780, 550, 160, 70);
		send.target = gui.gameObject;
		send.message = message;
	}
}
