// Stand-in for the AdMob plug-in's demo script: only its message line, which the purchase handler sets.
public class GoogleMobileAdsDemoScript : UnityEngine.MonoBehaviour
{
	public static string OutputMessage = "";
}
