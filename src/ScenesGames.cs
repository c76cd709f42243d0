using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The games: the staff game (GameStaffComplete, also loaded as GameStaff) and the hearing game,
/// in career and practice, and the scenes that close a round: Victory, Defeat and PracticeReport.
/// Staff measures in world units (320 pixels each, the camera's centre at 0, 0), so its notes,
/// accidentals, ledger lines and degree labels are placed there.
/// </summary>
public static partial class Scenes
{
	/// <summary>The keys of the answer buttons, by their place in their group.</summary>
	const string AnswerKeys = "1234567890qwert";
	/// <summary>World height of one staff step, and of staff step 0 (three ledger lines under the staff).</summary>
	const float StaffStep = 0.035f, StaffFloor = -0.135f;

	static partial void RegisterGames()
	{
		Player.Register("GameStaffComplete", GameStaff);
		Player.Register("GameStaff", GameStaff);
		Player.Register("GameHearing", GameHearing);
		Player.Register("Victory", Victory);
		Player.Register("Defeat", Defeat);
		Player.Register("PracticeReport", PracticeReport);
	}

	static void GameStaff()
	{
		// Tapping the staff sounds the pair again.
		GameObject game = Tappable("Staff", 320, 110, 320, 260, null, 0);
		game.AddComponent<AudioSource>();
		Staff staff = game.AddComponent<Staff>();
		staff.noteAudios = NoteClips();
		staff.accidentTextures = new Texture[] { Tex("sharp"), Tex("flat"), Tex("natural") };
		// The notes wait on the space under the staff (step 6); noteRef marks the space over it (step 16).
		// Each note carries its accidental, ledger lines and degree label.
		float y = StaffFloor + 6 * StaffStep;
		staff.note = At("Note", -0.12f, y, game, "note");
		staff.noteAccident = At("Accident", -0.18f, y, staff.note.gameObject, "sharp");
		staff.noteSecond = At("SecondNote", 0.12f, y, game, "note");
		staff.noteSecondAccident = At("Accident", 0.06f, y, staff.noteSecond.gameObject, "sharp");
		staff.noteRef = At("NoteRef", -0.12f, StaffFloor + 16 * StaffStep, game, "note");
		staff.auxiliarLines = new Transform[3];
		staff.auxiliarLinesSecond = new Transform[3];
		for(int i = 0; i < 3; i++) {
			staff.auxiliarLines[i] = At("Ledger" + i, -0.12f, y, staff.note.gameObject, "ledger");
			staff.auxiliarLinesSecond[i] = At("Ledger" + i, 0.12f, y, staff.noteSecond.gameObject, "ledger");
		}
		staff.noteDegree = Text("Degree", string.Empty, 0, 0, staff.note.gameObject);
		staff.noteDegree.transform.position = new Vector3(-0.158f, y - 0.07f, 0);
		staff.secondDegree = Text("Degree", string.Empty, 0, 0, staff.noteSecond.gameObject);
		staff.secondDegree.transform.position = new Vector3(0.12f, y - 0.07f, 0);
		Sprite(Make("Clef", 330, 150, 40, 100), "clef").gameObject.AddComponent<Clef>().clefTextures =
			new Texture[] { Tex("treble"), Tex("bass"), Tex("alto") };

		int[] steps = Enumerable.Range(0, 14).ToArray();
		staff.buttonsToneSemitone = Answers<ToneSemitoneButton>("ToneSemitone", new[] { "1", "2" }, (b, i) => { b.staff = staff; b.interval = i + 1; b.key = b.name; });
		Action<BasicButton, int> basic = (b, i) => { b.staff = staff; b.interval = i; b.key = AnswerKeys[i].ToString(); };
		Action<CompleteIntervalButton, int> complete = (b, i) => { b.staff = staff; b.interval = i; b.key = AnswerKeys[i].ToString(); };
		staff.buttonsBasic = Answers("Basic", Names(steps.Take(8)), basic);
		staff.buttonsBasicComp = Answers("BasicComp", Names(steps), basic);
		staff.buttonsComplete = Answers("Complete", Names(steps.Take(8)), complete);
		staff.buttonsCompleteComp = Answers("CompleteComp", Names(steps), complete);
		// The quality buttons share their group with the selected interval, which leads back to the intervals.
		IntervalQuality[] qualities = { IntervalQuality.Augmented, IntervalQuality.Diminished, IntervalQuality.Perfect, IntervalQuality.Major, IntervalQuality.Minor };
		staff.buttonsCompleteQuality = Answers<CompleteQualityButton>("Quality", new[] { "aum", "dim", "jus", "mai", "men" }, (b, i) => {
			b.staff = staff;
			b.quality = qualities[i];
			b.key = "adjmn"[i].ToString();
			b.transform.Translate(Vector3.right * (140 / 320f));
		});
		CompleteBackToIntervalButton selected = Button<CompleteBackToIntervalButton>("Selected", 95, 430, 100, 80, staff.buttonsCompleteQuality.gameObject);
		selected.staff = staff;
		selected.key = "backspace";
		selected.gameObject.SetActiveRecursively(false);
		staff.buttonCompleteSelected = selected;

		// Layouts that differ: the hints of each answer mode, and the button panel with or without comp.
		GameObject hints = Make("Hints", 680, 120, 260, 260);
		hints.AddComponent<Hints>();
		foreach(InputModes mode in new[] { InputModes.ToneSemitone, InputModes.Basic, InputModes.Complete })
			Sprite(Make("Hints" + mode, 680, 120, 260, 260, hints), "hints_" + mode).gameObject.AddComponent<InputModeDependent>().mode = mode;
		Sprite(Make("Panel", 80, 420, 800, 100, null, 1), "panel").gameObject.AddComponent<CompDependent>();
		Sprite(Make("PanelComp", 80, 420, 800, 190, null, 1), "panel_comp").gameObject.AddComponent<CompDependent>().comp = true;

		Round(game, "Toque no botão do intervalo entre as duas notas. Toque na pauta para ouvi-las de novo.",
			"Clique no botão do intervalo entre as duas notas ou use o teclado: 1 a 8 até a oitava, 9, 0, q, w, e, r além dela; a, d, j, m, n para a qualidade e backspace para voltar. Clique na pauta para ouvi-las de novo.");
	}

	static void GameHearing()
	{
		// Tapping the speaker sounds the pair again.
		GameObject game = Tappable("Hearing", 380, 130, 200, 200, null, 0);
		game.AddComponent<AudioSource>();
		Hearing hearing = game.AddComponent<Hearing>();
		hearing.noteAudios = NoteClips();
		Action<HearingButton, int, int[]> wire = (b, i, semitones) => { b.hearing = hearing; b.interval = semitones[i]; b.key = AnswerKeys[i].ToString(); };
		int[] tones = { 1, 2 }, triads = { 0, 4, 7, 12 }, natural = { 0, 2, 4, 5, 7, 9, 11, 12 }, chromatic = Enumerable.Range(0, 13).ToArray();
		hearing.buttonsToneSemitone = Answers<HearingButton>("TonesSemitones", Names(tones), (b, i) => wire(b, i, tones));
		hearing.buttonsEasy = Answers<HearingButton>("Triads", Names(triads), (b, i) => wire(b, i, triads));
		hearing.buttonsMedium = Answers<HearingButton>("Natural", Names(natural), (b, i) => wire(b, i, natural));
		hearing.buttonsHard = Answers<HearingButton>("Chromatic", Names(chromatic), (b, i) => wire(b, i, chromatic));
		Round(game, "Ouça as duas notas e toque no botão com a distância entre elas, em semitons. Toque no alto-falante para ouvi-las de novo.",
			"Ouça as duas notas e clique no botão com a distância entre elas, em semitons, ou use as teclas 1, 2, 3... Clique no alto-falante para ouvi-las de novo.");
	}

	/// <summary>What both games hold around their answers: clock, start overlay and briefing, help, music, indicators, quit and finish.</summary>
	static void Round(GameObject game, string helpText, string helpTextDesktop)
	{
		Button<QuitButton>("Quit", 20, 20, 60, 60).gameObject.AddComponent<ModeDependent>().mode = GameModes.Exercice;
		Button<FinishButton>("Finish", 20, 20, 60, 60).gameObject.AddComponent<ModeDependent>().mode = GameModes.Practice;
		TextMesh level = Text("Level", "Fase", 100, 20);
		level.gameObject.AddComponent<LevelIndicator>();
		level.gameObject.AddComponent<ModeDependent>().mode = GameModes.Exercice;
		Text("InputMode", string.Empty, 100, 60).gameObject.AddComponent<InputModeIndicator>();
		Text("Type", string.Empty, 100, 90).gameObject.AddComponent<TypeIndicator>();
		ToneIndicator tone = Sprite(Make("Tone", 40, 140, 60, 60), "tone").gameObject.AddComponent<ToneIndicator>();
		tone.scale = Text("Scale", string.Empty, 110, 150, tone.gameObject);
		tone.majorRoots = NoteArrays.CompleteFifthCycle.Select(n => Tex(NoteName(n))).ToArray();
		tone.minorRoots = NoteArrays.EquivalentFifthCycleMinor.Select(n => Tex(NoteName(n).ToLower())).ToArray();
		AudioButton music = Button<AudioButton>("Music", 800, 20, 60, 60);
		music.icon = music.renderer;
		music.icons = new Texture[] { Tex("bg1"), Tex("bg2"), Tex("bg3"), Tex("bg4"), Tex("mute") };

		HelpButton help = Button<HelpButton>("Help", 880, 20, 60, 60);
		help.skin = Skin();
		help.overlay = new GameObject("HelpOverlay");
		Sprite(Make("BG", 0, 0, 960, 640, help.overlay), "help_bg");
		GameObject balloon = Make("Balloon", 280, 380, 400, 140, help.overlay);
		Sprite(balloon, "balloon");
		HelpBalloon helpBalloon = balloon.AddComponent<HelpBalloon>();
		helpBalloon.text = helpText;
		helpBalloon.textArea = Make("TextArea", 300, 395, 360, 110, balloon);
		Sprite(helpBalloon.textArea, "text_area");
		balloon.AddComponent<PlatformAlternativeBalloon>().text = helpTextDesktop;

		GameController controller = Make("GameController", 0, 0, 960, 640).AddComponent<GameController>();
		controller.staff = game;
		controller.helpButton = help;
		controller.time = Text("Time", "00:00", 420, 20);
		controller.overlay = Make("Overlay", 0, 0, 960, 640, null, -2);
		Sprite(controller.overlay, "overlay");
		controller.briefingLabel = Text("BriefingLabel", "Objetivos", 380, 160, controller.overlay);
		// The briefing's lines: hits; errors in a row, plural/singular; time.
		controller.briefing = Text("Briefing", "Acerte pelo menos %r% intervalos\nNão erre %w% vezes seguidas/Não erre nenhuma vez\nTempo: %m% min %s% s", 380, 210, controller.overlay);
		Text("TapToStart", "Toque na tela para começar", 380, 560, controller.overlay).gameObject.AddComponent<PlatformAlternativeText>().text = "Clique na tela para começar";
	}

	/// <summary>An inactive group of answer buttons named by their answers, each with its error sound; wire sets each one's fields.</summary>
	static Transform Answers<T>(string group, string[] names, Action<T, int> wire) where T : Component
	{
		GameObject parent = new GameObject(group);
		for(int i = 0; i < names.Length; i++) {
			T button = Button<T>(names[i], 95 + i % 7 * 110, 430 + i / 7 * 90, 100, 80, parent);
			button.gameObject.AddComponent<AudioSource>().clip = Clip("error");
			wire(button, i);
		}
		parent.SetActiveRecursively(false);
		return parent.transform;
	}

	static string[] Names(IEnumerable<int> answers) { return answers.Select(a => a.ToString()).ToArray(); }

	static string NoteName(CompleteNote note) { return note.Note + NoteArrays.GetAccidentSymbol(note.Accident); }

	/// <summary>One blank clip for each entry of NoteArrays.AllNotes, named after its note: G0, G#0 ... F#5.</summary>
	static AudioClip[] NoteClips()
	{
		return NoteArrays.AllNotes.Select(n => Clip(NoteName(n) + n.Octave)).ToArray();
	}

	/// <summary>A small sprite at a world point, for Staff's layout in world units.</summary>
	static Transform At(string name, float x, float y, GameObject parent, string texture)
	{
		GameObject go = Make(name, 0, 0, 16, 16, parent);
		go.transform.position = new Vector3(x, y, 0);
		Sprite(go, texture);
		return go.transform;
	}

	static void Victory()
	{
		VictoryController victory = Result<VictoryController>("Continue", "SelectExercise");
		victory.hitsField = Text("Hits", "0", 480, 250);
		victory.missesField = Text("Misses", "0", 480, 300);
	}

	static void Defeat()
	{
		DefeatController defeat = Result<DefeatController>("Back", "SelectExercise");
		defeat.hitsField = Text("Hits", "0", 480, 250);
		defeat.missesField = Text("Misses", "0", 480, 300);
	}

	static void PracticeReport()
	{
		PracticeReportController report = Result<PracticeReportController>("Again", "SelectMode");
		report.timeField = Text("Time", "0", 480, 200);
		report.hitsField = Text("Hits", "0", 480, 250);
		report.missesField = Text("Misses", "0", 480, 300);
	}

	/// <summary>A scene that closes a round: its controller, the way on and the way to the menu.</summary>
	static T Result<T>(string onward, string scene) where T : Component
	{
		Button<GoButton>(onward, 330, 440, 300, 60).scene = scene;
		Button<GoButton>("Menu", 330, 520, 300, 60).scene = "MainMenu";
		return Make(typeof(T).Name, 0, 0, 960, 640).AddComponent<T>();
	}
}
