/*
 * Scrolls the material's _MainTex vertically at Time.time times scrollSpeed, updating about every
 * 0.025 seconds through a self-restarting Start coroutine.
 */
using UnityEngine;
using System.Collections;
public class TextureOffset : MonoBehaviour {
	

	public Material _material;
	public float scrollSpeed = 0.5f;


	IEnumerator Start()
	{
		float offset = Time.time * scrollSpeed;
		_material.SetTextureOffset ("_MainTex", new Vector2 (0, offset));
		yield return new WaitForSeconds (0.025f);
		StartCoroutine (Start ());
	}
	
}
