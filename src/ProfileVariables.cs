/*
 * On Start, replaces %key% placeholders in the TextMesh's existing text with the matching profile
 * values and writes the result back.
 */
using UnityEngine;

public class ProfileVariables : MonoBehaviour
{
	public enum ValueTypes {
		StringValue,
		FloatValue,
		IntValue,
		BoolValue
	}
	
	public ValueTypes[] types;
	public string[] keys;
	
	// Use this for initialization
	void Start()
	{
		string text = this.GetComponent<TextMesh>().text;
		// types is indexed by keys' positions, so it must be at least as long as keys.
		for(int i = 0; i < this.keys.Length; i++) {
			string value = string.Empty;
			ValueTypes t = this.types[i];
			string k = this.keys[i];
			switch(t) {
				case ValueTypes.StringValue:
					value = Profile.GetString(k);
					break;
				case ValueTypes.IntValue:
					value = Profile.GetInt(k).ToString();
					break;
				case ValueTypes.FloatValue:
					value = Profile.GetFloat(k).ToString();
					break;
				case ValueTypes.BoolValue:
					value = Profile.GetBool(k).ToString();
					break;				
			}
			
			// Every occurrence is replaced. With key "Name", each "%Name%" becomes the stored
			// name, and placeholders whose keys are not listed stay as they are.
			text = text.Replace("%" + k + "%", value);
		}
		
		this.GetComponent<TextMesh>().text = text;
	}
}
