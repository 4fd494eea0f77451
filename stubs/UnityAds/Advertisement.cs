// Stand-in for Unity Ads: no ad network; calls are logged.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId) { Debug.Log("Advertisement.Initialize"); }
		public static void Show() { Debug.Log("Advertisement.Show"); }
	}
}
