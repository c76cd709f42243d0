/*
 * Plays game rounds through the harness and checks scoring, timing, sounds and drawing. Fix
 * replaces Options.Range so the next shuffle yields one known pair, Begin clicks past the briefing
 * and the help, and Round chains Start, Fix and Begin in that order. Fix must follow Start,
 * because the scene's start sets up its options. Sounded filters Player.Played down to the notes
 * sounded on the staff. Each test then taps answers, presses keys or waits, and checks tints,
 * Score counts and the scene it ends in, while the last three tests call Range and NoteArrays
 * directly.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class GameTests : Harness
{
	/// <summary>From the next shuffle on, the pair is root then root + interval semitones (offsets above the clef's first note; 20 is C4 in the treble clef).</summary>
	static void Fix(int root, int interval, Types type = Types.AllMelodic)
	{
		// Both bounds are the pair itself and the pool holds only that interval, so the draw has a
		// single outcome. Type, Scale and RootNote then copy the current options onto the new
		// range.
		Options.Range = new Range(new[] { root, root + interval }, false, new[] { interval }, false);
		Options.Range.Type = type;
		Options.Range.Scale = Options.Scale;
		Options.Range.RootNote = Options.Root;
	}

	/// <summary>Clicks past the help, when it shows, and starts the round.</summary>
	static void Begin()
	{
		Do("click 920 620");
		if(Find("Overlay") != null) Do("click 920 620");
	}

	static void Round(int root, int interval, Types type = Types.AllMelodic)
	{
		Start("GameStaffComplete");
		Fix(root, interval, type);
		Begin();
	}

	static void AssertTint(Color color, params string[] paths)
	{
		foreach(string path in paths) {
			Color c = Find(path).renderer.material.color;
			// The summed channel difference must stay under 0.3, so a colour close to the target
			// passes. The failure message names the path and the actual colour.
			Assert.True(Math.Abs(c.r - color.r) + Math.Abs(c.g - color.g) + Math.Abs(c.b - color.b) < 0.3f, path + " is " + c);
		}
	}

	/// <summary>
	/// Only entries ending in "on Staff once" count, so error sounds, music loops and plays on
	/// other objects are left out.
	/// </summary>
	static string[] Sounded() { return Player.Played.Where(p => p.EndsWith("on Staff once")).ToArray(); }

	[Fact]
	public void CareerStaffRoundBriefsHelpsStartsAndJudges()
	{
		Options.MinHits = 5;
		Options.MaxSequencedErrors = 2;
		Options.Time = 90;
		Options.Level = 2;
		Start("GameStaffComplete");
		Assert.Equal("Fase 2", Text("Level"));
		Assert.Null(Find("Finish"));
		Assert.Contains("gui textarea", Shown);
		// The briefing holds the game paused, with timeScale 0 until the first click.
		Assert.Equal(0, Time.timeScale);
		Fix(20, 7);
		Do("click 920 620");
		Assert.Equal(1, Time.timeScale);
		// The 90 seconds are written as 1 min 30 s, and two errors are phrased as "in a row".
		Assert.Equal("Acerte pelo menos 5 intervalos\nNão erre 2 vezes seguidas\nTempo: 1 min 30 s", Text("Briefing"));
		Do("click 920 620", "wait 0.5");
		Assert.Null(Find("Overlay"));
		Assert.True(Find("Staff/Note").renderer.enabled);
		// Fix(20, 7) gives C4 then G4, and half a second into the 90 the clock reads 01:29.
		Assert.Equal(new[] { "play C4 on Staff once", "play G4 on Staff once" }, Sounded());
		Assert.Equal("01:29", Text("Time"));
		// Basic buttons count from 0 for the unison, so Basic/4 is the fifth C4 to G4 and counts
		// at once as a hit.
		Do("tap Basic/4");
		AssertTint(Color.green, "Basic/4");
		Assert.Equal(1, Score.Hits);
		Do("wait 0.5");
		// Half a second after a hit the next pair begins, adding a third staff sound.
		Assert.Equal(3, Sounded().Length);
		Do("wait 0.5", "tap Basic/3");
		AssertTint(Color.red, "Basic/3");
		AssertTint(Color.green, "Basic/4");
		// A wrong tap turns red and shows the right button green, plays the error sound, and
		// counts as a miss only after the 2 s wait.
		Assert.Contains("play error on 3", Player.Played);
		Assert.Equal(0, Score.Misses);
		Do("wait 2");
		Assert.Equal(1, Score.Misses);
		Do("wait 0.5", "tap Staff");
		Assert.Equal(7, Sounded().Length);
		// Four taps on Music are expected to end on the mute texture with AudioManager muted.
		// Along the way the bg4 loop plays at volume 0.2.
		Do("tap Music", "tap Music", "tap Music", "tap Music");
		Assert.Equal("mute", Find("Music").renderer.material.mainTexture.name);
		Assert.Contains("play bg4 on AudioManager loop volume 0.2", Player.Played);
		Assert.Contains("mute AudioManager", Player.Played);
		Do("tap Quit");
		Assert.Equal("SelectExercise", Scene);
	}

	[Fact]
	public void ToneSemitoneAnswersInSemitonesByTapOrKeyOverAccidentalsAndDegrees()
	{
		Options.InputMode = InputModes.ToneSemitone;
		Options.Scale = Scales.DiatonicMajor;
		Options.Root = new CompleteNote(global::Notes.F, Accidents.None);
		Options.ShowDegrees = true;
		Start("GameStaffComplete");
		// In F major, offset 29 is A4 and a semitone up is spelled B flat. Only the second note
		// gets an accidental, level with its head, and the degrees are III and IV.
		Fix(29, 1);
		Begin();
		Assert.Null(Find("Basic/0"));
		Assert.Null(Find("Staff/Note/Accident"));
		Assert.Equal("flat", Find("Staff/SecondNote/Accident").renderer.material.mainTexture.name);
		Assert.Equal(Find("Staff/SecondNote").transform.position.y, Find("Staff/SecondNote/Accident").transform.position.y, 4);
		Assert.Equal("III", Text("Staff/Note/Degree"));
		Assert.Equal("IV", Text("Staff/SecondNote/Degree"));
		// ToneSemitone buttons count semitones, so 2 is wrong and 1 right. The key "1" then
		// answers the next pair for the one hit.
		Do("tap ToneSemitone/2");
		AssertTint(Color.red, "ToneSemitone/2");
		AssertTint(Color.green, "ToneSemitone/1");
		Do("wait 2", "key 1");
		Assert.Equal(1, Score.Hits);
		Assert.Equal(1, Score.Misses);
	}

	[Fact]
	public void CompOffersFourteenStepsAndHarmonicPairsSoundTogetherWithLedgerLines()
	{
		Options.Comp = true;
		// With Comp on, offsets 20 and 36 are C4 and E5, a tenth, so BasicComp/9 is right and 13
		// wrong. Harmonic pairs sound both notes.
		Round(20, 16, Types.Harmonic);
		Assert.Null(Find("Basic/0"));
		Assert.Equal(new[] { "play C4 on Staff once", "play E5 on Staff once" }, Sounded());
		Transform root = Find("Staff/Note").transform, second = Find("Staff/SecondNote").transform;
		// C4 to E5 is nine staff steps at 0.035 each. The harmonic notes share one x, and the E5
		// above the staff needs a ledger line.
		Assert.Equal(9 * 0.035f, second.position.y - root.position.y, 3);
		Assert.Equal(root.position.x, second.position.x, 3);
		Assert.NotNull(Find("Staff/SecondNote/Ledger2"));
		Assert.Null(Find("Staff/Note/Ledger0"));
		Do("tap BasicComp/13", "wait 2", "tap BasicComp/9");
		Assert.Equal(1, Score.Hits);
		Assert.Equal(1, Score.Misses);
	}

	[Fact]
	public void CompleteAsksTheQualityOfARightIntervalAndKeepsTheFamiliesApart()
	{
		Options.InputMode = InputModes.Complete;
		Round(20, 7);
		// A right number hides its button and opens the quality choice, with Selected tinted
		// green.
		Do("tap Complete/4");
		Assert.Null(Find("Complete/4"));
		AssertTint(Color.green, "Quality/Selected");
		// Tapping Selected closes the quality choice again, so jus is no longer found.
		Do("tap Selected");
		Assert.Null(Find("Quality/jus"));
		Do("tap Complete/4", "tap mai");
		AssertTint(Color.red, "Quality/mai", "Quality/Selected");
		AssertTint(Color.green, "Quality/jus");
		Assert.Contains("play error on mai", Player.Played);
		// The next pair is C4 to E4, a major third, so jus is the second miss and mai shows green.
		Fix(20, 4);
		Do("wait 2", "tap Complete/2", "tap jus");
		AssertTint(Color.green, "Quality/mai");
		// The key m chooses major for the next third, the round's one hit.
		Do("wait 2", "tap Complete/2", "key m");
		Assert.Equal(1, Score.Hits);
		Assert.Equal(2, Score.Misses);
		// C#4 down to C4 on one line, so a natural; the third is still the chosen interval.
		Options.Range = new Range(new[] { 20, 21 }, false, new[] { -1, 1 }, false) { Type = Types.DescMelodic };
		Do("wait 0.5");
		Assert.Equal("natural", Find("Staff/SecondNote/Accident").renderer.material.mainTexture.name);
		Staff staff = Find("Staff").GetComponent<Staff>();
		// Choosing Augmented for this descending pair directly is expected to count a third miss
		// once 2.1 s pass.
		staff.InputCompleteQuality(IntervalQuality.Augmented, staff.buttonsCompleteQuality.FindChild("aum").GetComponent<CompleteQualityButton>());
		Do("wait 2.1");
		Assert.Equal(3, Score.Misses);
	}

	[Fact]
	public void HearingRangesOfferTheirButtonsAndJudgeBySemitones()
	{
		Options.InputMode = InputModes.Hearing;
		// The right interval for each HearingTypes value, indexed by its number. Each type's
		// buttons are found under its name.
		int[] right = { 1, 7, 9, 6 };
		foreach(HearingTypes type in Enum.GetValues(typeof(HearingTypes))) {
			Options.HearingType = type;
			Start("GameHearing");
			Fix(20, right[(int)type]);
			Begin();
			Do("tap " + type + "/" + right[(int)type]);
			Assert.Equal(1, Score.Hits);
		}
		// The last type played is Chromatic, whose right answer is 6, so 12 turns red, 6 green,
		// and the miss counts after the wait.
		Do("wait 1", "tap Chromatic/12");
		AssertTint(Color.red, "Chromatic/12");
		AssertTint(Color.green, "Chromatic/6");
		Assert.Contains("play error on 12", Player.Played);
		Do("wait 3");
		Assert.Equal(1, Score.Misses);
		Player.Played.Clear();
		Do("tap Hearing");
		// Tapping Hearing replays the root C4 on the Hearing object.
		Assert.Equal("play C4 on Hearing once", Player.Played.Last());
	}

	[Fact]
	public void TimeUpWithEnoughHitsWinsAndOpensTheNextLevel()
	{
		Options.Level = 3;
		Options.Time = 1;
		Options.MinHits = 1;
		Round(20, 7);
		Do("tap Basic/4", "wait 1");
		Assert.Equal("Victory", Scene);
		Assert.Equal("1", Text("Hits"));
		Assert.Equal("0", Text("Misses"));
		// Winning level 3 stores it as both the last and the just-unlocked level. So Level4 opens
		// as a button and Level5 stays on Default.
		Assert.Equal(3, Profile.GetInt("LastLevelBasic"));
		Assert.Equal(3, Profile.GetInt("JustUnlockedLevelBasic"));
		Do("tap Continue");
		Assert.Equal("SelectExercise", Scene);
		Assert.Equal(LayerMask.NameToLayer("Button"), Find("Level4").layer);
		Assert.Equal(LayerMask.NameToLayer("Default"), Find("Level5").layer);
	}

	[Fact]
	public void ShortOfHitsOrTooManyMissesInARowIsDefeat()
	{
		Options.Time = 1;
		Options.MinHits = 1;
		Round(20, 7);
		Do("wait 1");
		Assert.Equal("Defeat", Scene);
		Assert.Equal("0", Text("Hits"));
		Options.Time = 60;
		Options.MaxSequencedErrors = 1;
		Round(20, 7);
		// With MaxSequencedErrors 1, one miss means defeat once the 2 s wait counts it.
		Do("tap Basic/3", "wait 2.1");
		Assert.Equal("Defeat", Scene);
		Assert.Equal("1", Text("Misses"));
		Do("tap Back");
		Assert.Equal("SelectExercise", Scene);
		// With 0 the limit is off, and the same miss leaves the round running.
		Options.MaxSequencedErrors = 0;
		Round(20, 7);
		Do("tap Basic/3", "wait 2.1");
		Assert.Equal("GameStaffComplete", Scene);
	}

	[Fact]
	public void PracticeClockCountsUpWithoutEndAndFinishReports()
	{
		Options.Mode = GameModes.Practice;
		Options.Time = 1;
		Start("GameStaffComplete");
		Assert.Null(Find("Briefing"));
		Assert.Null(Find("Quit"));
		Assert.Null(Find("Level"));
		Fix(20, 7);
		Begin();
		Do("tap Basic/4", "wait 2");
		// In practice the clock counts up from 00:00, so 2 s read 00:02 though Options.Time is 1.
		Assert.Equal("00:02", Text("Time"));
		Do("tap Finish");
		Assert.Equal("PracticeReport", Scene);
		Assert.Equal("00:02", Text("Time"));
		Assert.Equal("1", Text("Hits"));
		Assert.Equal("0", Text("Misses"));
	}

	[Fact]
	public void DefeatWinsTheFrameWhereTimeEndsAndMinHitsZeroEndsInTheReport()
	{
		Options.Time = 1;
		Options.MinHits = 1;
		Round(20, 7);
		Do("tap Basic/4");
		// Steps at most 60 frames while one more step stays within the limit. Then enough misses
		// are added to reach the row limit, so time and misses end in the same frame, and defeat
		// is expected.
		for(int i = 0; i < 60 && Score.Timer + Player.Step <= Options.Time; i++) Player.Frame();
		for(int i = 0; i < Options.MaxSequencedErrors; i++) Score.AddMiss();
		Player.Frame();
		Assert.True(Score.Timer > Options.Time);
		Assert.Equal("Defeat", Scene);
		Options.MinHits = 0;
		Round(20, 7);
		// With MinHits 0, time up leads to the practice report instead of a result screen.
		Do("wait 1.1");
		Assert.Equal("PracticeReport", Scene);
	}

	[Fact]
	public void BriefingSaysTheErrorLimitInPluralSingularOrNotAtAll()
	{
		// A limit of 1 reads as no error at all, 2 as a count in a row, and 0 adds no line.
		string[] errors = { "\nNão erre nenhuma vez", "\nNão erre 2 vezes seguidas", "" };
		int[] max = { 1, 2, 0 };
		// Help is turned off, so the briefing can be read right after Start.
		Profile.SetBool("GameStaffCompleteHelp", false);
		for(int i = 0; i < 3; i++) {
			Options.MaxSequencedErrors = max[i];
			Start("GameStaffComplete");
			Assert.Equal("Acerte pelo menos 15 intervalos" + errors[i] + "\nTempo: 1 min 0 s", Text("Briefing"));
		}
	}

	[Fact]
	public void RangeKeepsDirectionScaleAndPoolAndAFixedRoot()
	{
		// Pitch classes of D major counted from C as 0, for example C sharp as 1 and B as 11.
		int[] dMajor = { 1, 2, 4, 6, 7, 9, 11 };
		foreach(Types type in new[] { Types.Harmonic, Types.AscMelodic, Types.DescMelodic }) {
			Range range = new Range(new[] { 2, 36 }, true, new[] { -12, 12 }, true);
			range.Type = type;
			range.Scale = Scales.DiatonicMajor;
			range.RootNote = new CompleteNote(global::Notes.D, Accidents.None);
			for(int i = 0; i < 40; i++) {
				// The last ten of the forty draws fix the root.
				range.FixRoot = i >= 30;
				CompleteNote[] pair = range.RandomNoteInterval();
				int a = NoteArrays.GetIndexOfNote(pair[0]), b = NoteArrays.GetIndexOfNote(pair[1]);
				Assert.True(type == Types.DescMelodic ? b <= a : b >= a, type + ": " + a + " to " + b);
				foreach(int n in new[] { a, b }) {
					Assert.InRange(n - NoteArrays.NoteOffsetForClef[0], 2, 36);
					// C4 is index 41, as the index checks at the end show. Adding 120 keeps the
					// value non-negative before taking it modulo 12.
					Assert.Contains((n - 41 + 120) % 12, dMajor);
				}
				// 43 is D4, two semitones above C4 at 41.
				if(range.FixRoot) Assert.Equal(43, a);
			}
		}
	}

	[Fact]
	public void AltoClefDrawsAFixedRootOfEitherDiatonicScaleInOctave3()
	{
		foreach(Scales scale in new[] { Scales.DiatonicMajor, Scales.DiatonicMinor }) {
			Range range = new Range(new[] { 2, 36 }, true, new[] { 0, 12 }, true);
			range.Clef = Clefs.Alto;
			range.Scale = scale;
			range.FixRoot = true;
			range.RootNote = new CompleteNote(global::Notes.G, Accidents.None);
			// The draw runs on a task with a 5 s wait, so a draw that never ends fails the test
			// instead of hanging it.
			Task<CompleteNote[]> draw = Task.Run(range.RandomNoteInterval);
			Assert.True(draw.Wait(5000), scale + " never drew its root");
			// In the alto clef the fixed root is expected in octave 3: G for major, E for minor.
			CompleteNote root = new CompleteNote(scale == Scales.DiatonicMajor ? global::Notes.G : global::Notes.E, Accidents.None, 3);
			Assert.Equal(NoteArrays.GetIndexOfNote(root), NoteArrays.GetIndexOfNote(draw.Result[0]));
		}
	}

	[Fact]
	public void NoteArraysNameQualitiesSpellInTheKeyCountDegreesAndIndexFlats()
	{
		// Each pair is a diatonic step and a semitone count: for example (2, 3) gives men and (7,
		// 0) jus.
		Assert.Equal(new[] { "men", "mai", "jus", "dim", "aum", "dim", "jus" },
			new[] { NoteArrays.GetIntervalQuality(2, 3), NoteArrays.GetIntervalQuality(2, 4), NoteArrays.GetIntervalQuality(4, 7),
				NoteArrays.GetIntervalQuality(4, 6), NoteArrays.GetIntervalQuality(3, 6), NoteArrays.GetIntervalQuality(6, 9),
				NoteArrays.GetIntervalQuality(7, 0) });
		CompleteNote f = new CompleteNote(global::Notes.F, Accidents.None), g = new CompleteNote(global::Notes.G, Accidents.None);
		Func<CompleteNote, string> name = n => n.Note + NoteArrays.GetAccidentSymbol(n.Accident) + n.Octave;
		// Spelling follows the key: C#4 becomes Db4 and B3 becomes Cb4 in F, F4 becomes E#4 in G,
		// and F#4 stays.
		Assert.Equal("Db4", name(NoteArrays.GetNoteInScale(new CompleteNote(global::Notes.C, Accidents.Sharp, 4), f)));
		Assert.Equal("Cb4", name(NoteArrays.GetNoteInScale(new CompleteNote(global::Notes.B, 3), f)));
		Assert.Equal("E#4", name(NoteArrays.GetNoteInScale(new CompleteNote(global::Notes.F, 4), g)));
		Assert.Equal("F#4", name(NoteArrays.GetNoteInScale(new CompleteNote(global::Notes.F, Accidents.Sharp, 4), g)));
		// Degrees count diatonic steps up from the first note from 0, so C to E is 2 and F to E
		// flat is 6.
		Assert.Equal(2, NoteArrays.GetDegree(new CompleteNote(global::Notes.C), new CompleteNote(global::Notes.E)));
		Assert.Equal(4, NoteArrays.GetDegree(new CompleteNote(global::Notes.F, Accidents.Sharp), new CompleteNote(global::Notes.C, Accidents.Sharp)));
		Assert.Equal(6, NoteArrays.GetDegree(f, new CompleteNote(global::Notes.E, Accidents.Flat)));
		// Db4 at 42 and Cb4 at 40 sit either side of C4 at 41.
		Assert.Equal(42, NoteArrays.GetIndexOfNote(new CompleteNote(global::Notes.D, Accidents.Flat, 4)));
		Assert.Equal(40, NoteArrays.GetIndexOfNote(new CompleteNote(global::Notes.C, Accidents.Flat, 4)));
	}
}
