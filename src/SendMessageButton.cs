/*
 * On tap, calls SendMessage on target with the method name held in message.
 */
using UnityEngine;

public class SendMessageButton : MonoBehaviour
{
	public GameObject target;
	public string message;
	
	void Start()
	{
		TouchController.AddTouchProcessor( typeof ( ButtonTouchProcessor ) );
	}
	
	void OnTap()
	{
		target.SendMessage( message );
	}
}
