/*
 * Wraps Unity PlayerPrefs in static get, set and delete helpers. Int writes go through a check
 * that keeps a second entry, key+"haz", holding three times the value, and the check refuses a
 * write when the pair no longer agrees. Floats are stored as text through SetString and parsed
 * back in GetFloat. Password and salt live in static fields set by Initialize, and the int check
 * keeps its scratch values in static fields too.
 */
using UnityEngine;


public static class ObnoZoPlayerPrefs00 {
	
	private static string strPassword="PASSWORD_PLACEHOLDER";
	private static string strSalt="SALT_PLACEHOLDER";
	
	private const int Iterations =555;
	
	public static bool useSecure=true;
	private static string stringKontrol;
	/// <summary>
	/// intKontrol and intDeger are scratch copies used inside CheatControl_SetInt; being static,
	/// every call shares them.
	/// </summary>
	private static int intKontrol;
	private static int intDeger;
	private static float floatKontrol;
	
	private static bool hasSetPassword = true;
	
	//Sets the password and salt used by the key methods
	public static void Initialize(string newPassword, string newSalt)
	{
		strPassword = newPassword;
		strSalt = newSalt;
		hasSetPassword = true;
	}
	
	
	private static void CheckPasswordSet()
	{
		if (!hasSetPassword)
			Debug.LogWarning ("Set Your Own Password & Salt!!!");	
	}
	
	//Util Function to get the IV bytes
	private static byte[] GetIV()
	{
		byte[] returnValue=System.Text.Encoding.UTF8.GetBytes(strSalt);
		return returnValue;
	}
	
	private static string Encrypt(string strPlain, string password)
	{
		return strPlain;
	}
	
	private static string Decrypt(string strEncript, string password)
	{
		return strEncript;
	}

	
	/// <summary>
	/// Clears every entry, including the key+"haz" check entries, so the next SetInt on any key
	/// takes the first-time branch.
	/// </summary>
	public static void DeleteAll()
	{
		PlayerPrefs.DeleteAll();
	}
	
	/// <summary>
	/// Removes only the value. Its key+"haz" check entry stays, so a later SetInt reads 0 for the
	/// value and is refused unless the stored check was 0.
	/// </summary>
	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}
	
	public static float GetFloat(string key)
	{
		return GetFloat(key, 0f);
	}
	
	/// <summary>
	/// The default goes in as text. Convert.ToString and float.Parse both use the current culture,
	/// which matches the conversion SetFloat does on the same device.
	/// </summary>
	public static float GetFloat(string key, float defaultValue, bool isDecrypt=true)
	{
		return float.Parse(GetString(key, System.Convert.ToString(defaultValue)));
	}
	
	
	/// <summary>
	/// Reads the plain entry only; reads do not consult the key+"haz" check entry.
	/// </summary>
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}
	
	
	public static int GetInt(string key, int defaultValue, bool isDecrypt=true)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}
	
	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(key);
	}
	
	public static string GetRowString(string key)
	{
		CheckPasswordSet();
		string processedKey = Encrypt (key, strPassword);
		string value = PlayerPrefs.GetString(processedKey);
		return value;
	}
	
	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}
	
	public static string GetRowString(string key, string defaultValue)
	{
		CheckPasswordSet();
		string processedKey = Encrypt (key, strPassword);
		string processedDefaultValue = Encrypt(defaultValue, strPassword);
		string value = PlayerPrefs.GetString(processedKey, processedDefaultValue);
		return value;
	}
	
	public static bool HasKey(string key)
	{
		CheckPasswordSet();
		return PlayerPrefs.HasKey(Encrypt (key, strPassword));
	}
	
	public static void Save()
	{
		CheckPasswordSet();
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Stores the float as text through SetString, and GetFloat parses that text back.
	/// </summary>
	public static void SetFloat(string key, float value)
	{
		SetString(key,System.Convert.ToString(value));
	}
	
	public static void SetInt(string key, int value)
	{
		CheatControl_SetInt (key, value);

	}

	/// <summary>
	/// Example: SetInt("coins", 10) on a new key stores 10 and coins+"haz" = 30. A later
	/// SetInt("coins", 15) finds 10*3 == 30, so it stores 15 and 45. If "coins" was edited to 99
	/// outside this class, 297 != 30 and the write is dropped.
	/// </summary>
	private static void CheatControl_SetInt(string key,int value)
	{
		if (PlayerPrefs.HasKey (key + "haz")) 
		{
			intKontrol=PlayerPrefs.GetInt(key+"haz",0);
			intDeger=PlayerPrefs.GetInt(key,0);


			// In an unchecked context value*3 wraps for large values, but it wraps the same way
			// when stored and when compared, so the pair still matches.
			if (intDeger*3==intKontrol) 
			{
				PlayerPrefs.SetInt (key, value);

				intKontrol=value*3;
				PlayerPrefs.SetInt(key+"haz",intKontrol);


			
			} 
			else 
			{ 
				// Mismatch: neither entry is written, so the old value and its check both stay.
				Debug.Log ("Hile yapildi");
			}
		} 
		else 
		{	
			// No check entry yet, so the value is accepted as is and its check is created.
			Debug.Log("Kontrol Degeri ilk defa yaratildi");
			// ilk defa yapildi
			PlayerPrefs.SetInt (key, value);
			intKontrol=value*3;
			PlayerPrefs.SetInt(key+"haz",intKontrol);
		}
	}
	
	public static void SetString(string key, string value)
	{
		CheckPasswordSet();
		PlayerPrefs.SetString(Encrypt(key, strPassword) , Encrypt(value, strPassword));
	}
}
