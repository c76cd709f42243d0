/*
 * In Awake, replaces the sibling TextMesh's text with this text when the running platform is in
 * the list. Without a TextMesh it does nothing. The default list covers desktop, editor and web
 * players.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformAlternativeText : MonoBehaviour {
	public string text;
	public RuntimePlatform[] platform = new RuntimePlatform[] {
		RuntimePlatform.LinuxPlayer,
		RuntimePlatform.OSXDashboardPlayer,
		RuntimePlatform.OSXEditor,
		RuntimePlatform.OSXPlayer,
		RuntimePlatform.OSXWebPlayer,
		RuntimePlatform.WindowsEditor,
		RuntimePlatform.WindowsPlayer,
		RuntimePlatform.WindowsWebPlayer
	};

	void Awake () {
		TextMesh textMesh = this.GetComponent<TextMesh>();
		if(textMesh == null) {
			return;
		}
		
		// The array is copied into a list only to use Contains. An empty array leaves the text
		// unchanged.
		List<RuntimePlatform> list = new List<RuntimePlatform>(this.platform);
		if(list.Contains(Application.platform)) {
			textMesh.text = this.text;
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
