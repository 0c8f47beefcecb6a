// Stands in for the native share sheet: the shared title and URL are written to the log.
using UnityEngine;

public class SocialNetworks
{
	public static void ShareURL(string title, string url) { Engine.Log("share", title + " " + url); }
}
