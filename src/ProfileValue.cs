/*
 * On Start, reads one profile value by key and shows it as the sibling TextMesh's text.
 */
using UnityEngine;

public class ProfileValue : MonoBehaviour {
	public enum ValueTypes {
		StringValue,
		FloatValue,
		IntValue,
		BoolValue
	}
	
	public ValueTypes type;
	public string key;
	
	// Use this for initialization
	void Start () {
		string value = string.Empty;
		// Numbers and booleans are turned into text with ToString. A type missing from the switch
		// would show an empty string.
		switch(this.type) {
			case ValueTypes.StringValue:
				value = Profile.GetString(this.key);
				break;
			case ValueTypes.IntValue:
				value = Profile.GetInt(this.key).ToString();
				break;
			case ValueTypes.FloatValue:
				value = Profile.GetFloat(this.key).ToString();
				break;
			case ValueTypes.BoolValue:
				value = Profile.GetBool(this.key).ToString();
				break;
		}
		
		this.GetComponent<TextMesh>().text = value;
	}
}
