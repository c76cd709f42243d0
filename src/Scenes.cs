using System;
using UnityEngine;

/// <summary>
/// The start: registers each scene by name with a builder that makes its objects, adds the scripts
/// and sets their fields as the editor's inspector would, then runs the console player from
/// "Intro", or from the scene named on the command line. Positions are given in screen pixels of
/// the 960x640 reference screen, origin at the top left.
/// </summary>
public static partial class Scenes
{
	public static void Main(string[] args)
	{
		Register();
		Player.Run(args.Length > 0 ? args[0] : "Intro", Console.In);
	}

	public static void Register()
	{
		Player.Register("Intro", Intro);
		Player.Register("MainMenu", MainMenu);
		RegisterCareer();
		RegisterGames();
		RegisterPractice();
	}

	static partial void RegisterCareer();
	static partial void RegisterGames();
	static partial void RegisterPractice();

	static void Intro()
	{
		Make("Intro", 0, 0, 960, 640).AddComponent<IntroController>();
	}

	static void MainMenu()
	{
		GameObject menu = Make("MainMenu", 0, 0, 960, 640);
		menu.AddComponent<MainMenuController>();
		menu.AddComponent<Orientation>();
		AudioMenuButton music = Button<AudioMenuButton>("Music", 880, 20, 60, 60);
		music.icon = music.renderer;
		music.icons = new Texture[] { Tex("music_on"), Tex("music_off") };
		Button<NewCarrerButton>("NewCareer", 330, 160, 300, 60);
		GoButton resume = Button<GoButton>("Continue", 330, 240, 300, 60);
		resume.scene = "SelectExerciseMode";
		resume.gameObject.AddComponent<ProfileDependent>();
		ProfileValue profileName = Text("Name", string.Empty, 380, 250, resume.gameObject).gameObject.AddComponent<ProfileValue>();
		profileName.key = "Name";
		Button<GoButton>("Practice", 330, 320, 300, 60).scene = "SelectMode";
		Button<TheoryButton>("Theory", 330, 400, 300, 60).file = "intervalos";
		Button<GoButton>("About", 330, 480, 300, 60).scene = "About";
		ExitButton exit = Button<ExitButton>("Exit", 20, 20, 60, 60);
		GameObject alert = Tappable("Alert", 0, 0, 960, 640, null, -1);
		alert.AddComponent<BlockButton>();
		Button<ExitButtonConfirmation>("Yes", 330, 320, 140, 60, alert, -2).alert = alert;
		ExitButtonConfirmation no = Button<ExitButtonConfirmation>("No", 490, 320, 140, 60, alert, -2);
		no.alert = alert;
		no.type = ExitButtonConfirmation.ButtonType.No;
		exit.alert = alert;
	}

	// Helpers shared by the builders.

	/// <summary>An object covering a screen rectangle, as the camera shows it.</summary>
	static GameObject Make(string name, float x, float y, float width, float height, GameObject parent = null, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3((x + width / 2 - 480) / 320f, (320 - y - height / 2) / 320f, z);
		go.transform.localScale = new Vector3(width / 320f, height / 320f, 1);
		if(parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>A renderer showing a blank placeholder texture of that name.</summary>
	static Renderer Sprite(GameObject go, string texture)
	{
		Renderer renderer = go.AddComponent<Renderer>();
		renderer.material.mainTexture = Tex(texture);
		return renderer;
	}

	/// <summary>An object on the Button layer that takes taps, showing a blank texture of its name.</summary>
	static GameObject Tappable(string name, float x, float y, float width, float height, GameObject parent = null, float z = -1)
	{
		GameObject go = Make(name, x, y, width, height, parent, z);
		Sprite(go, name);
		go.layer = LayerMask.NameToLayer("Button");
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>A tappable object with its tap sound and the given script.</summary>
	static T Button<T>(string name, float x, float y, float width, float height, GameObject parent = null, float z = -1) where T : Component
	{
		GameObject go = Tappable(name, x, y, width, height, parent, z);
		go.AddComponent<SoundFeedback>().tapSound = Clip("tap");
		return go.AddComponent<T>();
	}

	static TextMesh Text(string name, string text, float x, float y, GameObject parent = null)
	{
		TextMesh mesh = Make(name, x, y, 200, 40, parent).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>A placeholder whose box GUIHelper.PlaceholderToRect turns into a GUI rectangle.</summary>
	static GameObject Placeholder(string name, float x, float y, float width, float height)
	{
		GameObject go = Make(name, x, y, width, height);
		Sprite(go, name);
		return go;
	}

	static Texture Tex(string name)
	{
		Texture texture = new Texture();
		texture.name = name;
		return texture;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	static GUISkin Skin()
	{
		GUISkin skin = new GUISkin();
		skin.name = "skin";
		skin.customStyles = new GUIStyle[] {
			new GUIStyle { name = "title1" }, new GUIStyle { name = "title2" }, new GUIStyle { name = "SelectionGrid" }
		};
		return skin;
	}
}
