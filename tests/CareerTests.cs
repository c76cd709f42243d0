/*
 * Drives the career screens through the harness. Each test sets up profiles or options, opens a
 * scene with Start, feeds taps, clicks and typing through Do, then checks the scene name, the
 * shown text, Profile and PlayerPrefs. It also checks that Player recorded no errors. The later
 * tests call Profile, PlayerPrefsX and Options directly for the id order, per-profile values,
 * array storage and the per-difficulty rows loaded into Options.
 */
using System;
using UnityEngine;
using Xunit;

public class CareerTests : Harness
{
	/// <summary>
	/// After two calls the tests expect ids 0 and 1, with the later one, id 1, current: Create is
	/// called first so that the name is stored on the new profile.
	/// </summary>
	static void AddProfile(string name)
	{
		Profile.Create();
		Profile.SetString("Name", name);
	}

	[Fact]
	public void NewCareerWithoutProfilesCreatesOneFromTheTypedNameAndCancelGoesBack()
	{
		Start("MainMenu");
		Do("tap NewCareer", "tap Cancel");
		Assert.Equal("MainMenu", Scene);
		Do("tap NewCareer", "tap OK");
		Assert.Equal("CreateProfile", Scene);
		Assert.Empty(Profile.IdsList);
		// The 24-character typed name is expected back cut to its first 20 characters.
		Do("click 480 230", "type Maria Aparecida da Silva", "tap OK");
		Assert.Equal("SelectExerciseMode", Scene);
		Assert.Equal(new[] { 0 }, Profile.IdsList);
		Assert.Equal("Maria Aparecida da S", Text("Name"));
		// With a profile now saved, Cancel on CreateProfile is expected to lead to SwitchProfile.
		// Earlier, with none saved, Cancel in the dialog stayed on MainMenu.
		Start("CreateProfile");
		Do("tap Cancel");
		Assert.Equal("SwitchProfile", Scene);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void SwitchProfileListsNamesNewestFirstAndANameBecomesCurrent()
	{
		AddProfile("Ana");
		AddProfile("Bruno");
		Start("MainMenu");
		Assert.Equal("Bruno", Text("Continue/Name"));
		Do("tap NewCareer");
		Assert.Equal("SwitchProfile", Scene);
		// Rows are 60 high from y 100, newest first, and each has a 60-wide X button at x 620. So
		// click 450 190 falls in the 160 to 220 band of the second row, the older profile, id 0.
		Assert.Contains("button [280 100 340 60] Bruno\n  gui button [620 100 60 60] X\n  gui button [280 160 340 60] Ana", Shown);
		Do("click 450 190");
		Assert.Equal("SelectExerciseMode", Scene);
		Assert.Equal(0, Profile.Id);
		Assert.Equal("Ana", Text("Name"));
		Start("SwitchProfile");
		Do("tap New");
		Assert.Equal("CreateProfile", Scene);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void DeleteNamesTheProfileCancelRestoresTheCurrentOneDeleteDropsIt()
	{
		AddProfile("Ana");
		AddProfile("Bruno");
		Start("SwitchProfile");
		// x 650 is on the X column and y 190 is on the second row, so this asks to delete id 0 and
		// names it in the question.
		Do("click 650 190");
		Assert.Equal("Excluir o perfil Ana?", Text("Question"));
		Do("tap Cancel");
		Assert.Equal("SwitchProfile", Scene);
		// Cancel leaves id 1 current both in Profile and in the stored Profile.Current key.
		Assert.Equal(1, Profile.Id);
		Assert.Equal(1, PlayerPrefs.GetInt("Profile.Current"));
		Do("click 650 190", "tap Delete");
		Assert.Equal("SwitchProfile", Scene);
		Assert.Equal(new[] { 1 }, Profile.IdsList);
		Assert.Equal(1, Profile.Id);
		Assert.False(PlayerPrefs.HasKey("Profile0Name"));
		// Once the second row is gone, id 1's X sits in the first row, y 100 to 160. Deleting the
		// last profile returns to MainMenu and stores -1 as the current id.
		Do("click 650 130", "tap Delete");
		Assert.Equal("MainMenu", Scene);
		Assert.Empty(Profile.IdsList);
		Assert.Equal(-1, PlayerPrefs.GetInt("Profile.Current"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ClearAllRemovesEveryProfileAndPreference()
	{
		AddProfile("Ana");
		PlayerPrefs.SetInt("Other", 1);
		Start("SwitchProfile");
		Do("tap Clear");
		Assert.Equal("MainMenu", Scene);
		Assert.Empty(Profile.IdsList);
		Assert.False(PlayerPrefs.HasKey("Profile0Name"));
		Assert.False(PlayerPrefs.HasKey("Other"));
		// With no profile left, the main menu is expected to show no Continue entry.
		Assert.Null(Find("Continue"));
	}

	[Fact]
	public void ModesShowTheirDifficultyAndProgressAndOpenTheLevelsWithThatFileLoaded()
	{
		AddProfile("Ana");
		Profile.SetInt("DifficultyHearing", 3);
		Profile.SetInt("LastLevelHearing", 3);
		Start("SelectExerciseMode");
		Assert.Equal("Ana", Text("Name"));
		Assert.Equal("Elementar", Text("Basic/Difficulty"));
		Assert.Equal("Difícil", Text("Hearing/Difficulty"));
		// Progress is drawn as a texture offset: Basic with no saved level reads 0.5, and Hearing
		// at last level 3 reads 0.25.
		Assert.Equal(0.5f, Find("Basic/Progress").renderer.material.mainTextureOffset.x, 3);
		Assert.Equal(0.25f, Find("Hearing/Progress").renderer.material.mainTextureOffset.x, 3);
		Do("tap Hearing");
		Assert.Equal("SelectExercise", Scene);
		Assert.Equal(InputModes.Hearing, Options.InputMode);
		// 45 is the time in the difficulty-3 row of the table checked in the last test, so
		// Hearing's saved difficulty 3 was loaded.
		Assert.Equal(45f, Options.Time);
		Assert.Equal("Auditivo", Text("Mode"));
		Assert.Equal("Difícil", Text("Difficulty"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheSavedDifficultyGoesStraightOnAnotherIsConfirmedAndResetsProgress()
	{
		AddProfile("Ana");
		Profile.SetInt("LastLevelComplete", 4);
		Start("SelectExerciseMode");
		Do("tap Complete/Change");
		Assert.Equal("SelectDifficulty", Scene);
		Assert.Equal("Classificação Completa", Text("Mode"));
		// No difficulty is saved yet and it reads as 0, so Difficulty0 goes straight on.
		// Difficulty2 differs and asks for confirmation first.
		Do("tap Difficulty0");
		Assert.Equal("SelectExercise", Scene);
		Start("SelectDifficulty");
		Do("tap Difficulty2");
		Assert.Equal("ChangeDifficultyConfirm", Scene);
		Assert.Equal("Médio", Text("Difficulty"));
		// Until Confirm nothing is stored, so the saved difficulty is still the default 0.
		Assert.Equal(0, Profile.GetInt("DifficultyComplete"));
		Do("tap Confirm");
		Assert.Equal("SelectExercise", Scene);
		Assert.Equal(2, Profile.GetInt("DifficultyComplete"));
		Assert.Equal(0, Profile.GetInt("LastLevelComplete"));
		// Confirm stores 2, drops the last level from 4 to 0, and loads row 2, whose minimum hits
		// is 20.
		Assert.Equal(20, Options.MinHits);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void LevelsOpenUpToOnePastTheLastTheNewOneAnimatesOnceAndAnOpenOneSetsItsOptions()
	{
		AddProfile("Ana");
		Options.InputMode = InputModes.Basic;
		Profile.SetInt("LastLevelBasic", 1);
		Profile.SetInt("JustUnlockedLevelBasic", 1);
		Start("SelectExercise");
		// Only the just-unlocked Level2 animates. The second Start plays no animation, so the
		// animation is expected only on the first visit after unlocking.
		Assert.Equal(new[] { "animation Level2" }, Player.Played.FindAll(p => p.StartsWith("animation")));
		Assert.Null(Find("Level1/Lock"));
		Assert.NotNull(Find("Level2/Lock"));
		// Level3 is two past last level 1, so it stays on the Default layer, grey at 0.4. Tapping
		// it changes neither the scene nor Options.Level.
		Assert.Equal(LayerMask.NameToLayer("Default"), Find("Level3").layer);
		Assert.Equal(new Color(0.4f, 0.4f, 0.4f), Find("Level3").renderer.material.color);
		Do("tap Level3");
		Assert.Equal("SelectExercise", Scene);
		Assert.Equal(0, Options.Level);
		Player.Played.Clear();
		Start("SelectExercise");
		Assert.DoesNotContain("animation Level2", Player.Played);
		Assert.Null(Find("Level2/Lock"));
		Assert.Empty(Player.Errors);
		Do("tap Level2");
		Assert.Equal("GameStaffComplete", Scene);
		Assert.Equal(GameModes.Exercice, Options.Mode);
		Assert.Equal(2, Options.Level);
		// Opening Level2 of Basic is expected to set an exercise on the bass clef with a fixed
		// root.
		Assert.Equal(Clefs.Bass, Options.Clef);
		Assert.True(Options.FixRoot);
		Player.Reset();
		Options.InputMode = InputModes.Hearing;
		Start("SelectExercise");
		Do("tap Level1");
		Assert.Equal("GameHearing", Scene);
		Assert.Equal(HearingTypes.TonesSemitones, Options.HearingType);
	}

	[Fact]
	public void ProfileIdsGoNewestFirstAboveTheNewestValuesStayPerProfileAndDeleteWithoutAnEarlierProfileLeavesNone()
	{
		AddProfile("Ana");
		AddProfile("Bruno");
		AddProfile("Carla");
		// Lists read newest first, so the last profile created comes first.
		Assert.Equal(new[] { "Carla", "Bruno", "Ana" }, Profile.GetStringList("Name"));
		Profile.Switch(1);
		// Switching twice to the same id is expected to leave it current and its values readable.
		Profile.Switch(1);
		Assert.Equal("Bruno", Profile.GetString("Name"));
		// Deleting the current profile leaves no current one, -1, and removes its key list.
		Profile.Delete();
		Assert.Equal(-1, Profile.Id);
		Assert.False(PlayerPrefs.HasKey("ProfileKeys1"));
		Profile.Create();
		// The new id is 3, one above the highest in use, not the freed 1. It starts with an empty
		// name.
		Assert.Equal(new[] { 3, 2, 0 }, Profile.IdsList);
		Assert.Equal(string.Empty, Profile.GetString("Name"));
		Profile.Switch(0);
		Assert.Equal("Ana", Profile.GetString("Name"));
		// Switching to an id that does not exist and then deleting leaves the list of ids
		// unchanged.
		Profile.Switch(7);
		Profile.Delete();
		Assert.Equal(new[] { 3, 2, 0 }, Profile.IdsList);
		Profile.Clear();
		Assert.Equal(-1, Profile.Id);
		Assert.Empty(Profile.IdsList);
		Assert.False(PlayerPrefs.HasKey("Profile0Name"));
	}

	[Fact]
	public void PlayerPrefsXArraysRoundTripAndMissingOrEmptyArraysReadEmpty()
	{
		Assert.Empty(PlayerPrefsX.GetIntArray("ints"));
		Assert.Empty(PlayerPrefsX.GetStringArray("strings"));
		PlayerPrefsX.SetIntArray("ints", new[] { 3, -1, 0 });
		Assert.Equal(new[] { 3, -1, 0 }, PlayerPrefsX.GetIntArray("ints"));
		PlayerPrefsX.SetIntArray("ints", new int[0]);
		Assert.Empty(PlayerPrefsX.GetIntArray("ints"));
		// Entries that hold a comma, a colon or nothing at all must come back as they went in.
		string[] strings = { "a,b", "", "12:x" };
		PlayerPrefsX.SetStringArray("strings", strings);
		Assert.Equal(strings, PlayerPrefsX.GetStringArray("strings"));
		PlayerPrefsX.SetStringArray("strings", new string[0]);
		Assert.Empty(PlayerPrefsX.GetStringArray("strings"));
	}

	[Fact]
	public void TheDifficultySetterLoadsTheCurrentModesFileAndMinusOneKeepsTheValues()
	{
		// One row per difficulty 0 to 3, in the order Time, MinHits, MaxSequencedErrors,
		// ErrorTime, ShowHints, ShowDegrees. Every input mode is expected to load the same four
		// rows.
		string[] rows = { "60 10 5 3 True True", "60 15 4 2 True False", "60 20 3 2 False False", "45 20 2 1 False False" };
		foreach(InputModes mode in Enum.GetValues(typeof(InputModes))) {
			Options.InputMode = mode;
			for(int difficulty = 0; difficulty < rows.Length; difficulty++) {
				Options.Difficulty = difficulty;
				Assert.Equal(rows[difficulty], string.Join(" ", Options.Time, Options.MinHits, Options.MaxSequencedErrors, Options.ErrorTime, Options.ShowHints, Options.ShowDegrees));
			}
		}
		Options.Time = 5;
		// Load(-1) leaves the values already set, so the Time of 5 survives.
		Options.Load(-1);
		Assert.Equal(5f, Options.Time);
	}
}
