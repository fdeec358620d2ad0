// Stand-in for the ad network's plug-in, the receiver of the game's ad messages: it logs which ad
// would show and keeps the last one. No network, no ads.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class AdNetworkPlugin : MonoBehaviour
{
	public string LastAd;

	public void ShowStartButtonPressAddNonStatic() => Show();

	public void ShowGamePlayStartAddNonStatic() => Show();

	public void ShowGamePausedAddNonStatic() => Show();

	public void ShowGameCompleteScreenAddNonStatic() => Show();

	public void ShowGameFaillScreenAddNonStatic() => Show();

	public void ShowBackToMainMenuScreenAddNonStatic() => Show();

	public void ShowSelectionScreenEntredAdNonStatic() => Show();

	public void ShowGameStartedAddNonStatic() => Show();

	void Show([CallerMemberName] string ad = null)
	{
		LastAd = ad;
		Debug.Log("Ad plug-in: " + ad);
	}
}
