/*
 * In Awake, replaces the sibling HelpBalloon's text with this text when the running platform is in
 * the list. On any other platform the balloon keeps its own text. The default list covers the
 * desktop, editor and web players.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformAlternativeBalloon : MonoBehaviour {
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
		HelpBalloon helpBalloon = this.GetComponent<HelpBalloon>();
		if(helpBalloon == null) {
			return;
		}
		
		// The array is copied into a list only to use Contains. An empty array means the text is
		// never replaced.
		List<RuntimePlatform> list = new List<RuntimePlatform>(this.platform);
		if(list.Contains(Application.platform)) {
			helpBalloon.text = this.text;
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
