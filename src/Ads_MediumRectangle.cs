/*
 * Closes the rectangle ad through the shared AdsManager, hiding its spot and removing its overlay
 * object.
 */
using UnityEngine;

public class Ads_MediumRectangle : MonoBehaviour {

    public void Ads_MediumRectangleClose()
    {
        AdsManager.Instance.ImobileRectangleVIewSetting(false);
    }


}
