// Stand-in for the Adfurikun ad SDK: no ad is shown; a request prints one line.
using System;
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public static AdfurikunUtility instance;

	void Awake() { instance = this; }

	public void showIntersAd(GameObject target, int confirm)
	{
		Console.WriteLine("adfurikun interstitial for " + target.name + " confirm " + confirm);
	}
}
