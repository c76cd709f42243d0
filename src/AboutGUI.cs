/*
 * Scrolls credits text upward inside a placeholder rectangle and loops it endlessly. Start splits
 * the text into lines and sets offset so the text begins just below the rectangle. OnGUI draws
 * every line and, on the first repaint after a reset, measures the top line's height. Update
 * advances offset only once that height is known. When the top line has scrolled out, Update moves
 * it to the end and resets offset, so the next repaint measures the new top line.
 */
using UnityEngine;
using System.Collections.Generic;

public class AboutGUI : MonoBehaviour
{
	public GUISkin skin;
	public TextAsset text;
	public GameObject creditsPlaceholder;
	
	private Rect creditsRect;
	private List<string> contentList;
	private string[] content;
	
	private bool heightCalculated = false;
	private float height = 0.0f;
	
	private float velocity = 50.0f;
	private float offset = 0.0f;
	
	void Start()
	{
		creditsRect = GUIHelper.PlaceholderToRect( creditsPlaceholder );
		
		contentList = new List<string>( text.text.Split( '\n' ) );
		content = contentList.ToArray();	
		
		offset = -creditsRect.height;
	}
	
	void Update()
	{
		if ( heightCalculated )
		{
			offset += velocity * Time.deltaTime;
			
			if ( offset >= height )
			{
				string first = contentList[0];
				contentList.RemoveAt( 0 );
				contentList.Add( first );
				content = contentList.ToArray();
				
				offset = 0.0f;
				heightCalculated = false;
			}
		}
	}
	
	void OnGUI()
	{
		GUIHelper.MakeRelative();
		GUI.skin = skin;
		
		GUI.BeginGroup( creditsRect );
		GUILayout.BeginArea( new Rect( 0, -offset, creditsRect.width, creditsRect.height + offset ) );
		GUILayout.BeginVertical();
		
		foreach ( string text in content )
		{
			
			GUIStyle style = skin.label;
			
			// A line such as 1:Heading is drawn in the title1 style as Heading; only the text
			// between the first and second colon is kept.
			string[] passedValues = text.Split( ':' );
			string display = text;
			if ( passedValues.Length > 1 )
			{
				switch ( passedValues[0] )
				{
					case "1":
						style = skin.GetStyle( "title1" );
						display = passedValues[1];
						break;
					case "2":
						style = skin.GetStyle( "title2" );
						display = passedValues[1];
						break;
				}
				
				
			}
			
			GUILayout.Label( display, style );
			
			if ( Event.current.type == EventType.Repaint && !heightCalculated )
			{
			
				
				height = GUILayoutUtility.GetLastRect().height + skin.label.margin.bottom;
				heightCalculated = true;
				
			}
		}
		
		
        GUILayout.EndVertical();
		GUILayout.EndArea();
		GUI.EndGroup();
	}
}
