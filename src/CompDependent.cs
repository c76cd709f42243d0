/*
 * Turns off its whole object tree on Awake whenever Options.Comp differs from comp.
 */
using UnityEngine;

public class CompDependent : MonoBehaviour
{
	public bool comp;
	
	void Awake()
	{
		if ( Options.Comp != comp )
		{
			gameObject.SetActiveRecursively( false );
			
		}
	}
}
