/*
 * Loads the texture named nameOfTexture from Resources in Awake and sets it as this renderer's
 * main texture.
 */
using UnityEngine;

public class LoadFromResouces : MonoBehaviour {
	private Texture Mytexture;
	
	public string nameOfTexture;

	void Awake()
	{
		Mytexture = Resources.Load (nameOfTexture) as Texture;
		GetComponent<Renderer> ().material.mainTexture = Mytexture;
	}

	void Start () 
	{		
		
	}
	
	void Update () 
	{
	}
}
