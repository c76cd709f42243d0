using UnityEngine;

/// <summary>
/// Uses PlayerPrefs to store user state.
/// </summary>
public class Profile {
	
	
	
	/// <summary>
	/// The current profile key.
	/// </summary>
	private const string CURRENT_PROFILE_KEY = "Profile.Current";
	
	/// <summary>
	/// The profile ids key.
	/// </summary>
	private const string PROFILE_IDS_KEY = "Profile.Ids";
	
	/// <summary>
	/// Prefix of the profile key.
	/// </summary>
	private const string PROFILE_KEY_PREFIX = "Profile";
	
	/// <summary>
	/// The key of the keys array of the profile.
	/// </summary>
	private const string PROFILE_KEYS_ARRAY_KEY = "ProfileKeys";
	
	/// <summary>
	/// No profile.
	/// </summary>
	private const string NO_PROFILE = "";
	
	
	
	/// <summary>
	/// Prevents a default instance of the <see cref="Profile"/> class from being created.
	/// </summary>
	private Profile () {
		// Load the last selected profile.
		current = PlayerPrefs.GetInt(CURRENT_PROFILE_KEY, -1);
	}
	
	
	
	private static Profile _instance = null;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>
	/// The instance.
	/// </value>
	private static Profile instance {
		get {
			if (_instance == null) {
				_instance = new Profile();
			}
			
			return _instance;
		}
	}
	
	
	
	/// <summary>
	/// The current profile id.
	/// </summary>
	private int current = -1;
	
	/// <summary>
	/// The last profile id.
	/// </summary>
	private int last = -1;
	
	
	
	/// <summary>
	/// Processes the key.
	/// </summary>
	/// <returns>The key.</returns>
	/// <param name='key'>Key.</param>
	private static string ProcessedKey(string key) {
		// Every per-profile key is the prefix, then the current id, then the key, so id 3 with key
		// "Clef" becomes "Profile3Clef". With no profile selected, the id part is "-1".
		return PROFILE_KEY_PREFIX + instance.current + key;
	}
	
	/// <summary>
	/// Processes the key.
	/// </summary>
	/// <returns>The key.</returns>
	/// <param name='id'>Id.</param>
	/// <param name='key'>Key.</param>
	private static string ProcessedKeyForId(int id, string key) {
		// This must build keys the same way as ProcessedKey so that values written for the current
		// profile can be read back by id.
		return PROFILE_KEY_PREFIX + id + key;
	}
	
	
	
	/// <summary>
	/// Creates the profile.
	/// </summary>
	public static void Create() {
		
		// The first profile always gets id 0.
		int newProfile = 0;
		
		// The newest id is kept at index 0, so ids[0] + 1 is one more than the last id created.
		// For example, with stored ids {2, 1, 0} the new id is 3.
		int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
		// If there is the one profile...
		if (ids.Length > 0) {
			// Changes the new profile id to the last id plus one.
			newProfile = ids[0] + 1;
		}
		
		// Creates a larger array of ids.
		int[] newIds = new int[ids.Length + 1];
		// Existing ids shift up by one so that index 0 can hold the newest id. Create relies on
		// this order for its next id.
		ids.CopyTo(newIds, 1);
		// Update the first element with the new id.
		newIds[0] = newProfile;
		PlayerPrefsX.SetIntArray(PROFILE_IDS_KEY, newIds);
		
		// Switch to the new profile.
		Switch(newProfile);
	}
	
	/// <summary>
	/// Switch the profile to the specified id.
	/// </summary>
	/// <param name='id'>
	/// New profile id.
	/// </param>
	public static void Switch(int id) {
		// The choice is saved so the constructor can restore it on the next launch. The previous
		// id is kept in memory only, so Revert works only within one session.
		PlayerPrefs.SetInt(CURRENT_PROFILE_KEY, id);
		
		// This must run before current is overwritten, or the previous id is lost. Switching to
		// the same id twice makes last equal current.
		instance.last = instance.current;
		instance.current = id;
	}
	
	
	
	
	
	/// <summary>
	/// Gets a string value given an id.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name='id'>Id.</param>
	private static string GetStringForId(int id, string key) {
		// A missing value reads as an empty string.
		return GetStringForId(id, key, string.Empty);
	}
	
	/// <summary>
	/// Gets a string value given an id and a default value.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name='id'>Id.</param>
	/// <param name='defaultValue'>Default value.</param>
	private static string GetStringForId(int id, string key, string defaultValue) {
		return PlayerPrefs.GetString(ProcessedKeyForId(id, key), defaultValue);
	}
	
	/// <summary>
	/// Sets the string value for the current profile.
	/// </summary>
	/// <param name='key'>Key.</param>
	/// <param name='value'>Value.</param>
	public static void SetString(string key, string value) {
		// The key is recorded before the value is written, because AddKeyToProfileArray skips keys
		// that already have a value.
		AddKeyToProfileArray(key);
		
		PlayerPrefs.SetString(ProcessedKey(key), value);
	}
	
	/// <summary>
	/// Gets the string value of the current profile.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name='key'>Key.</param>
	public static string GetString(string key) {
		return GetString(key, string.Empty);
	}
	
	/// <summary>
	/// Gets the string value of the current profile with a default value.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name='key'>Key.</param>
	/// <param name='defaultValue'>Default value.</param>
	public static string GetString(string key, string defaultValue) {
		return PlayerPrefs.GetString(ProcessedKey(key), defaultValue);
	}
	
	/// <summary>
	/// Gets the strings values fo all profiles.
	/// </summary>
	/// <returns>The string list.</returns>
	/// <param name='key'>Key.</param>
	public static string[] GetStringList(string key) {
		// Get all ids.
		int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
		// Prepares to receive all values.
		string[] array = new string[ids.Length];
		// Go throught all profiles getting the value from its preferences.
		for (int i = 0; i < ids.Length; i++) {
			int id = ids[i];
			// The results follow the order of the stored id list, newest first. A profile that
			// never set the key yields the default value.
			array[i] = GetStringForId(id, key);
		}
		
		return array;
	}
	
	/// <summary>
	/// Gets an int value given an id.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name='id'>Id.</param>
	private static int GetIntForId(int id, string key) {
		// A missing value reads as 0.
		return GetIntForId(id, key, 0);
	}
	
	/// <summary>
	/// Gets an int value given an id and a default value.
	/// </summary>
	/// <returns>The int.</returns>
	/// <param name='id'>Id.</param>
	/// <param name='defaultValue'>Default value.</param>
	private static int GetIntForId(int id, string key, int defaultValue) {
		return PlayerPrefs.GetInt(ProcessedKeyForId(id, key), defaultValue);
	}
	
	/// <summary>
	/// Sets the int value for the current profile.
	/// </summary>
	/// <param name='key'>Key.</param>
	/// <param name='value'>Value.</param>
	public static void SetInt(string key, int value) {
		AddKeyToProfileArray(key);
		
		PlayerPrefs.SetInt(ProcessedKey(key), value);
	}
	
	/// <summary>
	/// Gets the int value of the current profile.
	/// </summary>
	/// <returns>The int.</returns>
	/// <param name='key'>Key.</param>
	public static int GetInt(string key) {
		return GetInt(key, 0);
	}
	
	/// <summary>
	/// Gets the int value of the current profile with a default value.
	/// </summary>
	/// <returns>The int.</returns>
	/// <param name='key'>Key.</param>
	/// <param name='defaultValue'>Default value.</param>
	public static int GetInt(string key, int defaultValue) {
		return PlayerPrefs.GetInt(ProcessedKey(key), defaultValue);
	}
	
	/// <summary>
	/// Gets the ints values fo all profiles.
	/// </summary>
	/// <returns>The int list.</returns>
	/// <param name='key'>Key.</param>
	public static int[] GetIntList(string key) {
		// Get all ids.
		int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
		// Prepares to receive all values.
		int[] array = new int[ids.Length];
		// Go throught all profiles getting the value from its preferences.
		for (int i = 0; i < ids.Length; i++) {
			int id = ids[i];
			array[i] = GetIntForId(id, key);
		}
		
		return array;
	}
	
	/// <summary>
	/// Gets the float value given an id.
	/// </summary>
	/// <returns>The float.</returns>
	/// <param name='id'>Id.</param>
	private static float GetFloatForId(int id, string key) {
		// A missing value reads as 0.
		return GetFloatForId(id, key, 0f);
	}

	/// <summary>
	/// Gets the float value given an id and a default value.
	/// </summary>
	/// <returns>The float.</returns>
	/// <param name='id'>Id.</param>
	/// <param name='defaultValue'>Default value.</param>
	private static float GetFloatForId(int id, string key, float defaultValue) {
		return PlayerPrefs.GetFloat(ProcessedKeyForId(id, key), defaultValue);
	}
	
	/// <summary>
	/// Sets the float value for the current profile.
	/// </summary>
	/// <param name='key'>Key.</param>
	/// <param name='value'>Value.</param>
	public static void SetFloat(string key, float value) {
		AddKeyToProfileArray(key);
		
		PlayerPrefs.SetFloat(ProcessedKey(key), value);
	}
	
	/// <summary>
	/// Gets the float value of the current profile.
	/// </summary>
	/// <returns>The float.</returns>
	/// <param name='key'>Key.</param>
	public static float GetFloat(string key) {
		return GetFloat(key, 0f);
	}
	
	/// <summary>
	/// Gets the float value of the current profile with a default value.
	/// </summary>
	/// <returns>The float.</returns>
	/// <param name='key'>Key.</param>
	/// <param name='defaultValue'>Default value.</param>
	public static float GetFloat(string key, float defaultValue) {
		return PlayerPrefs.GetFloat(ProcessedKey(key), defaultValue);
	}
	
	/// <summary>
	/// Gets the floats values fo all profiles.
	/// </summary>
	/// <returns>The float list.</returns>
	/// <param name='key'>Key.</param>
	public static float[] GetFloatList(string key) {
		// Get all ids.
		int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
		// Prepares to receive all values.
		float[] array = new float[ids.Length];
		// Go throught all profiles getting the value from its preferences.
		for (int i = 0; i < ids.Length; i++) {
			int id = ids[i];
			array[i] = GetFloatForId(id, key);
		}
		
		return array;
	}
	
	/// <summary>
	/// Gets the bool value given an id.
	/// </summary>
	/// <returns>The bool.</returns>
	/// <param name='id'>Id.</param>
	private static bool GetBoolForId(int id, string key) {
		// A missing value reads as false.
		return GetBoolForId(id, key, false);
	}
	
	/// <summary>
	/// Gets the bool value given an id and a default value.
	/// </summary>
	/// <returns>The bool.</returns>
	/// <param name='id'>Id.</param>
	/// <param name='defaultValue'>Default value.</param>
	private static bool GetBoolForId(int id, string key, bool defaultValue) {
		// Bools are stored as ints. Only 1 reads as true, so any other stored int reads as false.
		return PlayerPrefs.GetInt(ProcessedKeyForId(id, key), defaultValue ? 1 : 0) == 1;
	}
	
	/// <summary>
	/// Sets the bool value for the current profile.
	/// </summary>
	/// <param name='key'>Key.</param>
	/// <param name='value'>Value.</param>
	public static void SetBool(string key, bool value) {
		AddKeyToProfileArray(key);
		
		// Stored as 1 or 0 so that the int-based readers can decode it.
		PlayerPrefs.SetInt(ProcessedKey(key), value ? 1 : 0);
	}
	
	/// <summary>
	/// Gets the bool value of the current profile.
	/// </summary>
	/// <returns>The bool.</returns>
	/// <param name='key'>Key.</param>
	public static bool GetBool(string key) {
		return GetBool(key, false);
	}
	
	/// <summary>
	/// Gets the bool value of the current profile with a default value.
	/// </summary>
	/// <returns>The bool.</returns>
	/// <param name='key'>Key.</param>
	/// <param name='defaultValue'>Default value.</param>
	public static bool GetBool(string key, bool defaultValue) {
		return PlayerPrefs.GetInt(ProcessedKey(key), defaultValue ? 1 : 0) == 1;
	}
	
	/// <summary>
	/// Gets the bools values fo all profiles.
	/// </summary>
	/// <returns>The bool list.</returns>
	/// <param name='key'>Key.</param>
	public static bool[] GetBoolList(string key) {
		// Get all ids.
		int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
		// Prepares to receive all values.
		bool[] array = new bool[ids.Length];
		// Go throught all profiles getting the value from its preferences.
		for (int i = 0; i < ids.Length; i++) {
			int id = ids[i];
			array[i] = GetBoolForId(id, key);
		}
		
		return array;
	}
	
	/// <summary>
	/// Gets the profile id.
	/// </summary>
	/// <value>
	/// The profile id.
	/// </value>
	public static int Id {
		get {
			// Returns -1 when no profile is selected or the current profile was cleared.
			return instance.current;
		}
	}
	
	/// <summary>
	/// Gets the profile ids list.
	/// </summary>
	/// <value>
	/// The profile ids list.
	/// </value>
	public static int[] IdsList {
		get {
			return PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
		}
	}
	
	/// <summary>
	/// Deletes the current profile.
	/// </summary>
	public static void Delete() {
		// If thre is no profile...
		if (instance.current == -1) {
			// Do not do anything.
			return;
		}
		
		// Delete the preferences of the current profile.
		string[] keys = PlayerPrefsX.GetStringArray(PROFILE_KEYS_ARRAY_KEY + instance.current);
		foreach (string key in keys) {
			// Keys are rebuilt with the current id. The current profile must not change before
			// this loop finishes.
			PlayerPrefs.DeleteKey(ProcessedKey(key));
		}
		PlayerPrefs.DeleteKey(PROFILE_KEYS_ARRAY_KEY + instance.current);
		
		// Remove the id from the profile ids list.
		int[] ids = PlayerPrefsX.GetIntArray(PROFILE_IDS_KEY);
		// The copy is cut to the ids kept, so a current id missing from the list deletes none.
		int[] newIds = new int[ids.Length];
		int j = 0;
		foreach (int id in ids) {
			if (id != instance.current) {
				newIds[j++] = id;
			}
		}
		System.Array.Resize(ref newIds, j);
		// If there are no more profiles...
		if (newIds.Length == 0) {
			// Delete the ids array.
			PlayerPrefs.DeleteKey(PROFILE_IDS_KEY);
		}
		// Else...
		else {
			// Save the new ids array.
			PlayerPrefsX.SetIntArray(PROFILE_IDS_KEY, newIds);
		}
		
		// If the current and the last profile ids are the same...
		if (instance.current == instance.last) {
			// Clear the profile.
			instance.last = -1;
			instance.current = -1;
			PlayerPrefs.SetInt(CURRENT_PROFILE_KEY, -1);
		}
		// Else...
		else {
			// Revert to the last profile.
			Revert();
		}
	}
	
	/// <summary>
	/// Clears all player preferences.
	/// </summary>
	public static void Clear() {
		// This removes every stored preference, including the keys of all profiles and any
		// non-profile keys.
		PlayerPrefs.DeleteAll();
		instance.current = -1;
		instance.last = -1;
	}
	
	/// <summary>
	/// Adds the key to profile array.
	/// </summary>
	/// <param name='key'>Key.</param>
	private static void AddKeyToProfileArray(string key) {
		// If the key value was set before...
		if (PlayerPrefs.HasKey(ProcessedKey(key))) {
			// Do not do anything.
			return;
		}
		
		// Gets the keys already setted.
		string[] keys = PlayerPrefsX.GetStringArray(PROFILE_KEYS_ARRAY_KEY + instance.current);
		// Creates an array one element larger than the keys array.
		string[] newKeys = new string[keys.Length + 1];
		// New keys go first. Delete then removes every key listed here for the profile.
		keys.CopyTo(newKeys, 1);
		// Add the key to to the new array.
		newKeys[0] = key;
		// Update the prefs with the key.
		PlayerPrefsX.SetStringArray(PROFILE_KEYS_ARRAY_KEY + instance.current, newKeys);
	}
	
	/// <summary>
	/// Revert to the last profile.
	/// </summary>
	public static void Revert() {
		// The stored current profile follows, and last keeps its value.
		instance.current = instance.last;
		PlayerPrefs.SetInt(CURRENT_PROFILE_KEY, instance.current);
	}
}
