using UnityEngine;

/// <summary>
/// The options window of the menu; ConnectMenu runs it only while Options is the current window.
/// </summary>
public class OptionsSettings : MonoBehaviour {

	public ConnectMenu cm;
}
