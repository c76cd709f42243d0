/*
 * Drives the practice setup screens by tapping named objects and clicking screen points, then
 * checks the loaded scene, the choices stored in Options and the breadcrumb text in the
 * "Selection" object. The theories preset Options before Start, so that a single step's forward
 * move, Back target and breadcrumb can be checked for each input mode and scale without walking
 * the earlier screens. The same way of checking covers the theory page, the credits, whose labels
 * are read from the Shown dump, and the older coordinate-driven setup screens.
 */
using UnityEngine;
using Xunit;

public class PracticeTests : Harness
{
	[Fact]
	public void PracticeSetupStoresEachChoiceShowsTheBreadcrumbAndOpensTheGame()
	{
		// Preset to true so that choosing Basic practice can be seen clearing it.
		Options.FixRoot = true;
		Start("MainMenu");
		Do("tap Practice", "tap Basic");
		Assert.Equal("PracticeSelectType", Scene);
		Assert.Equal(GameModes.Practice, Options.Mode);
		Assert.False(Options.FixRoot);
		Do("tap AscMelodic", "tap Comp", "tap DiatonicMinor");
		Assert.Equal("PracticeSelectRoot", Scene);
		// Once the minor scale is chosen, the root screen's Ab button shows the texture named Fm.
		Assert.Equal("Fm", Find("Ab/Key").renderer.material.mainTexture.name);
		Do("tap D", "tap Fix");
		// The breadcrumb lists the choices newest first, from the fix choice back to the input
		// mode.
		Assert.Equal("Fundamental Fixa\nEscala Diatônica Menor\nIncluir Compostos\nMelódicos Ascendentes\nClassificação Básica", Text("Selection"));
		// The three Backs rewind to the scale step, and the new choices overwrite the scale and
		// root. Type and Comp, chosen earlier, stay stored, as the next asserts check.
		Do("tap Back", "tap Back", "tap Back", "tap DiatonicMajor", "tap D", "tap Fix", "tap Bass");
		Assert.Equal("GameStaffComplete", Scene);
		Assert.Equal(Types.AscMelodic, Options.Type);
		Assert.True(Options.Comp);
		Assert.Equal(Scales.DiatonicMajor, Options.Scale);
		Assert.Equal(Notes.D, Options.Root.Note);
		Assert.True(Options.FixRoot);
		Assert.Equal(Clefs.Bass, Options.Clef);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void HearingPracticeTakesARangeAndSkipsCompAndClef()
	{
		// In Hearing mode the order is range, then type, then scale. No Comp step is shown, and
		// after the fix choice the game opens without a clef step.
		Start("SelectMode");
		Do("tap Hearing", "tap Natural", "tap Harmonic");
		Assert.Equal("PracticeSelectScale", Scene);
		Do("tap DiatonicMajor", "tap G", "tap Free");
		Assert.Equal("GameHearing", Scene);
		Assert.Equal(InputModes.Hearing, Options.InputMode);
		Assert.Equal(HearingTypes.Natural, Options.HearingType);
		Assert.Equal(Types.Harmonic, Options.Type);
		Assert.Equal(Notes.G, Options.Root.Note);
	}

	/// <summary>
	/// From the root step, or on tapping Chromatic at the scale step, Tone/Semitone practice goes
	/// on to the clef step while Hearing goes straight into the game.
	/// </summary>
	[Theory]
	[InlineData("PracticeSelectRoot", InputModes.ToneSemitone, HearingTypes.Natural, Scales.DiatonicMajor, "PracticeSelectClef")]
	[InlineData("PracticeSelectRoot", InputModes.Hearing, HearingTypes.TonesSemitones, Scales.DiatonicMajor, "GameHearing")]
	[InlineData("PracticeSelectScale", InputModes.ToneSemitone, HearingTypes.Natural, Scales.Chromatic, "PracticeSelectClef")]
	[InlineData("PracticeSelectScale", InputModes.Hearing, HearingTypes.Natural, Scales.Chromatic, "GameHearing")]
	public void RootAndChromaticStepsSkipWhatTheModeDoesNotUse(string scene, InputModes mode, HearingTypes range, Scales scale, string next)
	{
		Options.InputMode = mode;
		Options.HearingType = range;
		Start(scene);
		// The scale argument only picks the button: Chromatic is tapped on the scale screen, and C
		// otherwise.
		Do(scale == Scales.Chromatic ? "tap Chromatic" : "tap C");
		Assert.Equal(next, Scene);
	}

	/// <summary>
	/// The mode and scale decide which earlier step Back reaches. For example, from the clef step
	/// Chromatic goes back to the scale step, because the root and fix steps were skipped, and
	/// Tone/Semitone goes back to the root step.
	/// </summary>
	[Theory]
	[InlineData("PracticeSelectHearingRange", InputModes.Hearing, Scales.Chromatic, "SelectMode")]
	[InlineData("PracticeSelectType", InputModes.Hearing, Scales.Chromatic, "PracticeSelectHearingRange")]
	[InlineData("PracticeSelectType", InputModes.Basic, Scales.Chromatic, "SelectMode")]
	[InlineData("PracticeSelectComp", InputModes.Complete, Scales.Chromatic, "PracticeSelectType")]
	[InlineData("PracticeSelectScale", InputModes.ToneSemitone, Scales.Chromatic, "PracticeSelectType")]
	[InlineData("PracticeSelectScale", InputModes.Hearing, Scales.Chromatic, "PracticeSelectType")]
	[InlineData("PracticeSelectScale", InputModes.Basic, Scales.Chromatic, "PracticeSelectComp")]
	[InlineData("PracticeSelectRoot", InputModes.Basic, Scales.DiatonicMajor, "PracticeSelectScale")]
	[InlineData("PracticeSelectFix", InputModes.Basic, Scales.DiatonicMajor, "PracticeSelectRoot")]
	[InlineData("PracticeSelectClef", InputModes.Basic, Scales.Chromatic, "PracticeSelectScale")]
	[InlineData("PracticeSelectClef", InputModes.ToneSemitone, Scales.DiatonicMinor, "PracticeSelectRoot")]
	[InlineData("PracticeSelectClef", InputModes.Complete, Scales.DiatonicMinor, "PracticeSelectFix")]
	public void BackReturnsToTheStepShownBefore(string scene, InputModes mode, Scales scale, string before)
	{
		// Only these two options are set; the scene reads them to choose where Back leads.
		Options.InputMode = mode;
		Options.Scale = scale;
		Start(scene);
		Do("tap Back");
		Assert.Equal(before, Scene);
	}

	/// <summary>
	/// Each expected breadcrumb is written with '|' between lines and turned into newlines before
	/// comparing. The Hearing rows carry the range label and no Compostos line even with Comp on,
	/// and the Tone/Semitone row also lacks it. The fix line appears only at the clef step with a
	/// diatonic scale.
	/// </summary>
	[Theory]
	[InlineData("PracticeSelectHearingRange", InputModes.Hearing, Scales.DiatonicMajor, "Auditivo")]
	[InlineData("PracticeSelectType", InputModes.Hearing, Scales.DiatonicMajor, "Intervalos Naturais|Auditivo")]
	[InlineData("PracticeSelectComp", InputModes.Basic, Scales.DiatonicMajor, "Harmônicos|Classificação Básica")]
	[InlineData("PracticeSelectScale", InputModes.Basic, Scales.DiatonicMajor, "Incluir Compostos|Harmônicos|Classificação Básica")]
	[InlineData("PracticeSelectScale", InputModes.Hearing, Scales.DiatonicMajor, "Harmônicos|Intervalos Naturais|Auditivo")]
	[InlineData("PracticeSelectRoot", InputModes.ToneSemitone, Scales.DiatonicMinor, "Escala Diatônica Menor|Harmônicos|Tom e Semitom")]
	[InlineData("PracticeSelectFix", InputModes.Complete, Scales.DiatonicMajor, "Escala Diatônica Maior|Incluir Compostos|Harmônicos|Classificação Completa")]
	[InlineData("PracticeSelectClef", InputModes.Complete, Scales.DiatonicMajor, "Fundamental Fixa|Escala Diatônica Maior|Incluir Compostos|Harmônicos|Classificação Completa")]
	[InlineData("PracticeSelectClef", InputModes.Basic, Scales.Chromatic, "Escala Cromática|Incluir Compostos|Harmônicos|Classificação Básica")]
	public void BreadcrumbListsTheChoicesMadeBeforeTheStep(string scene, InputModes mode, Scales scale, string expected)
	{
		// Every option is set, so any line missing from an expected breadcrumb shows that the step
		// or mode leaves it out.
		Options.InputMode = mode;
		Options.HearingType = HearingTypes.Natural;
		Options.Type = Types.Harmonic;
		Options.Comp = true;
		Options.Scale = scale;
		Options.FixRoot = true;
		Start(scene);
		Assert.Equal(expected.Replace('|', '\n'), Text("Selection"));
	}

	/// <summary>
	/// The box [segunda] spans y 136 to 200, so a click at 150 falls on it and plays nothing. The
	/// button [terca] spans 252 to 316, so a click at 280 plays terca_som once.
	/// </summary>
	[Fact]
	public void TheoryShowsItsFileAndTheImageWithSoundPlaysIt()
	{
		Start("MainMenu");
		Do("tap Theory");
		Assert.Equal("Theory", Scene);
		string shown = Shown;
		Assert.Contains("label [100 40 760 20] Intervalos\n", shown);
		Assert.Contains("label [100 64 760 20] O que é um intervalo\n", shown);
		Assert.Contains("] Intervalo é a distância entre duas notas", shown);
		Assert.Contains("box [100 136 760 64] [segunda]", shown);
		Assert.Contains("button [100 252 760 64] [terca]", shown);
		Do("click 400 150");
		Assert.DoesNotContain("play terca_som on AudioManager once", Player.Played);
		Do("click 400 280");
		Assert.Contains("play terca_som on AudioManager once", Player.Played);
		Assert.Empty(Player.Errors);
	}

	/// <summary>
	/// The top label starts at y 600 and reaches 500 after two seconds. Ten seconds later the first
	/// credit line is at 24, and the title is drawn again below the last line, showing that the
	/// list comes round. After sixty more seconds the top line is Música e Sons.
	/// </summary>
	[Fact]
	public void CreditsScrollUpwardAndComeRoundWithoutEnd()
	{
		Start("About");
		Assert.Equal("[180 600 600 20] Intervalos", TopCredit());
		Player.Wait(2);
		Assert.Equal("[180 500 600 20] Intervalos", TopCredit());
		Player.Wait(10);
		string shown = Shown;
		Assert.StartsWith("[180 24 600 20] Um jogo", TopCredit());
		Assert.True(shown.IndexOf("] Intervalos\n") > shown.IndexOf("testaram o jogo."));
		Player.Wait(60);
		Assert.StartsWith("[180 24 600 20] Música e Sons", TopCredit());
		Assert.Empty(Player.Errors);
	}

	/// <summary>
	/// Returns the rectangle and text of the first "gui label " line in the dump. Adding 10 skips
	/// that prefix, and the text runs up to the next newline.
	/// </summary>
	static string TopCredit()
	{
		string shown = Shown;
		int at = shown.IndexOf("gui label ") + 10;
		return shown.Substring(at, shown.IndexOf('\n', at) - at);
	}

	/// <summary>
	/// These screens take coordinate clicks and a Continue tap per screen. Choices are stored as
	/// each screen is left, so Type and Comp can be checked at the scale screen.
	/// </summary>
	[Fact]
	public void OlderSetupScreensLeadIntoTheStaffGameWithTheChoices()
	{
		Start("SelectType");
		Do("click 200 200", "click 100 360", "tap Continue");
		Assert.Equal("SelectScale", Scene);
		Assert.Equal(Types.DescMelodic, Options.Type);
		Assert.True(Options.Comp);
		Do("click 100 110", "click 850 80", "click 100 420", "tap Continue");
		Assert.Equal("SelectClef", Scene);
		Do("click 500 300", "tap Continue");
		Assert.Equal("GameStaffComplete", Scene);
		Assert.Equal(GameModes.Practice, Options.Mode);
		Assert.Equal(Scales.DiatonicMajor, Options.Scale);
		Assert.Equal(Accidents.Flat, Options.Root.Accident);
		Assert.Equal(Notes.E, Options.Root.Note);
		Assert.True(Options.FixRoot);
		Assert.Equal(Clefs.Bass, Options.Clef);
	}

	/// <summary>
	/// In Hearing mode the type screen offers no compostos option. Two Continues then pass the
	/// remaining screen with its defaults and open the hearing game.
	/// </summary>
	[Fact]
	public void OlderSetupInHearingModeTakesARangeAndOpensTheHearingGame()
	{
		Options.InputMode = InputModes.Hearing;
		Start("SelectType");
		Assert.DoesNotContain("compostos", Shown);
		Do("click 600 110", "tap Continue", "tap Continue");
		Assert.Equal("GameHearing", Scene);
		Assert.Equal(HearingTypes.Triads, Options.HearingType);
		Assert.Equal(Clefs.Alto, Options.Clef);
	}

	[Fact]
	public void PracticeSettingsOpenAPracticeRoundInTheChosenClef()
	{
		// A practice round started from here needs no hits, so MinHits is 0.
		Start("PracticeSettings");
		Do("click 700 150", "tap PlayPractice");
		Assert.Equal("GameStaff", Scene);
		Assert.Equal(GameModes.Practice, Options.Mode);
		Assert.Equal(Clefs.Alto, Options.Clef);
		Assert.Equal(0, Options.MinHits);
	}

	/// <summary>
	/// FixRoot is preset to true. In Basic the checkbox shows checked until the click at 100 80,
	/// after which it is hidden, and with the TonesSemitones range it is never shown. In both cases
	/// Continue stores false.
	/// </summary>
	[Theory]
	[InlineData(InputModes.Basic, HearingTypes.Natural)]
	[InlineData(InputModes.Hearing, HearingTypes.TonesSemitones)]
	public void SelectScaleKeepsFixRootOffForChromaticAndToneSemitoneHearing(InputModes mode, HearingTypes range)
	{
		Options.InputMode = mode;
		Options.HearingType = range;
		Options.FixRoot = true;
		Start("SelectScale");
		Do("click 100 110", "click 100 420");
		if(mode == InputModes.Basic) {
			Assert.Contains("[x] Fixar nota fundamental", Shown);
			Do("click 100 80");
		}
		Assert.DoesNotContain("Fixar", Shown);
		Do("tap Continue");
		Assert.False(Options.FixRoot);
	}
}
