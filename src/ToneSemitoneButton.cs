/*
 * Answer button for tone/semitone input, tapped or triggered by its key. A tap broadcasts Lock to
 * every button under the same parent, then reports interval to the staff until Unlock re-enables
 * input. PunchColor flashes a color that fades back to the original over punchTime.
 */
using UnityEngine;

public class ToneSemitoneButton : MonoBehaviour
{
	public Staff staff;
	public int interval;
	public string key;
	
private Color normalColor;
	
	private Color punchColor;
	private float punchEndTime = 0f;
	private float punchTime = 1.0f;
	private bool punching = false;
	
	private bool locked = false;
	
	void Start()
	{	
		normalColor = renderer.material.color;
		TouchController.AddTouchProcessor( typeof( ButtonTouchProcessor ) );
	}
	
	void Update()
	{
		
		if ( punching )
		{
			// Fade runs from punch start to end: punched at time 10 with punchTime 1, at 10.25 the
			// color is a quarter of the way back.
			float punchStartTime = punchEndTime - punchTime; 
			float lerp = ( Time.time - punchStartTime ) / punchTime; 
			renderer.material.color = Color.Lerp( punchColor, normalColor, lerp );
		
			if ( Time.time > punchEndTime )
			{
				renderer.material.color = normalColor;
				punching = false;
			}
		}
		
		if ( Input.GetKeyDown( key ) )
		{
			OnTap();	
		}
		
	}
	
	void OnTap()
	{
		if ( locked )
		{
			return;	
		}
		
		transform.parent.BroadcastMessage( "Lock" );
		
		staff.InputToneSemitone( interval, this );
	}
	
	public void Lock()
	{
		locked = true;	
	}
	
	public void Unlock()
	{
		locked = false;	
	}
	
	public void PunchColor( Color color )
	{
		punchColor = color;
		punchEndTime = Time.time + punchTime;
		punching = true;
		
	}
}
