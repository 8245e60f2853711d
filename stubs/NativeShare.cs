// Stand-in for the NativeShare plug-in: logs what the share sheet would offer.
using UnityEngine;

public class NativeShare
{
	public void Share(string body, string filePath, string url, string subject)
	{
		Debug.Log("Share sheet: subject \"" + subject + "\", text \"" + body + "\", file \"" + filePath + "\", link \"" + url + "\"");
	}
}
