using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AdsManager : MonoBehaviour {
	// レクタングル
	public GameObject Ads_MediumRectangleObj;
	private GameObject Ads_MediumRectangleObjTemp;
	private Camera MainCamera;
	private Camera M_Camera{
		get{
			if(myMainCamera==null){
				myMainCamera=GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
			}
			return myMainCamera;
		}
		set{
			myMainCamera=value;
		}
	}
	private Camera myMainCamera;
	
	// Androiid広告の各IDを記入する
	// imobile
	public string Android_imobile_mediaID;
	public string Android_icon_imobile_spotID;
	public string Android_Banner_imobile_spotID;
	public string Android_FullScreen_imobile_spotID;
	public string Android_Wall_imobile_spotID;
	public string Android_Rectangle_imobile_spotID;
	// Adlantis
	public string Android_AdlantisInterstitial_ID;
	
	// iOS広告の各IDを記入する
	// imobile
	public string iOS_imobile_mediaID;
	public string iOS_icon_imobile_spotID;
	public string iOS_Banner_imobile_spotID;
	public string iOS_FullScreen_imobile_spotID;
	public string iOS_Wall_imobile_spotID;
	public string iOS_Rectangle_imobile_spotID;



	private float WidthDPI;
	private float HeightDPI;
	private static AdsManager myInstance;
	private bool IntersAdsViewFlg;
	public string imobile_publishe=string.Empty;
	
	private List<int> mImobileIconID = new List<int>();
	private List<int> mImobileBannerID = new List<int>();
	private List<int> mImobileRectangleID = new List<int>();
	
	public string Android_twitter ="http://links.example/twitter";
	public string Android_LINE ="http://links.example/line";
	
	public string iOS_twitter =string.Empty;
	public string iOS_LINE =string.Empty;
	
	public static AdsManager Instance
	{
		get
		{
			if(myInstance==null)
			{
				myInstance=FindObjectOfType( typeof(AdsManager) )as AdsManager;
			}
			return myInstance;
		}
	}
	
	private GameObject _ObjectInstanceRectangle( GameObject goInstObj, Transform ParentTransform ) 
	{

		GameObject fabClone = Instantiate( goInstObj ) as GameObject;

		fabClone.transform.parent 			= ParentTransform;
		fabClone.transform.localScale 		= Vector3.one;
		fabClone.transform.localPosition 	= Vector3.zero;
		
		return fabClone;
	}

	// Initialization
	void  Awake (){
		if (myInstance == null){
			myInstance = this;
			DontDestroyOnLoad (gameObject);
			WidthDPI = Screen.width / IMobileSdkAdsViewUtility.getDensitySize (Screen.width);
			HeightDPI = Screen.height / IMobileSdkAdsViewUtility.getDensitySize (Screen.height);
			
			#if UNITY_IPHONE
			String mediaid     = iOS_imobile_mediaID;
			
			String spotIdIcon  = iOS_icon_imobile_spotID;
			String spotIdFullScreen = iOS_FullScreen_imobile_spotID;
			String spotIdWall  = iOS_Wall_imobile_spotID;
			String spotIdRectangle  = iOS_Rectangle_imobile_spotID;
			#else
			// Android
			String mediaid     = Android_imobile_mediaID;
			
			String spotIdIcon  = Android_icon_imobile_spotID;
			String spotIdFullScreen = Android_FullScreen_imobile_spotID;
			String spotIdWall  = Android_Wall_imobile_spotID;
			String spotIdRectangle  = Android_Rectangle_imobile_spotID;
			#endif
			if(spotIdIcon.Length>0){
				mImobileIconID.Add(AwakeImobileIcon (imobile_publishe, mediaid, spotIdIcon, Screen.height/2+50, 0, 5));
				
			}
			if(spotIdFullScreen.Length>0){
				IMobileSdkAdsUnityPlugin.registerFullScreen (imobile_publishe, mediaid, spotIdFullScreen);
				IMobileSdkAdsUnityPlugin.start (spotIdFullScreen);
			}
			if(spotIdWall.Length>0){
				IMobileSdkAdsUnityPlugin.registerFullScreen (imobile_publishe, mediaid, spotIdWall);
				IMobileSdkAdsUnityPlugin.start (spotIdWall);
			}

			
			#if UNITY_IPHONE
			string spotIdBanner= iOS_Banner_imobile_spotID;
			#else
			string spotIdBanner= Android_Banner_imobile_spotID;
			#endif
			if(spotIdBanner.Length>0){
				mImobileBannerID.Add(AwakeImobileBanner (imobile_publishe, mediaid, spotIdBanner, 0,0));
				ImobileBannerVIewSetting (true);
			}
			if(spotIdRectangle.Length>0){
				mImobileRectangleID.Add(AwakeImobileRectangle (imobile_publishe, mediaid, spotIdRectangle));
				ImobileRectangleVIewSetting (false);
			}

		}else {
			Destroy (gameObject);
		}
	}
	
	
	// imobile icon 表示
	private int AwakeImobileIcon (String publisherId,String mediaid, String spotid, Int32 left, Int32 top,int iconNumber ) {
		
		Int32 Result = 0;
		Int32 y = 0;
		
		Int32 dpiwidth = IMobileSdkAdsViewUtility.getDensitySize (Screen.width);
		
		Int32 addInterval = (Int32)(dpiwidth/1.8f);
		/* パブリッシャーＩＤの設定 */
		// メディアＩＤ、スポットＩＤの設定
		IMobileSdkAdsUnityPlugin.registerInline (publisherId, mediaid, spotid);
		// レポーティング及びログ機能の設定
		IMobileSdkAdsUnityPlugin.start (spotid);
		
		/* reponsive_iconアイコンの場合 */
		IMobileIconParams iconParams = new IMobileIconParams();
		iconParams.iconNumber = iconNumber;
		iconParams.iconTitleEnable = false;
		Result = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.AD_TYPE_ICON, addInterval, y, iconParams);
		iconParams = null;
		return Result;
	}
	
	
	// imobile Banner表示
	private int AwakeImobileBanner (String publisherId,String mediaid, String spotid, Int32 left=0, Int32 top=0 ) {
		
		Int32 Result = 0;
		Int32 x = (Int32)(left*WidthDPI);
		Int32 y = (Int32)(top*HeightDPI);
		
		/* パブリッシャーＩＤの設定 */
		// メディアＩＤ、スポットＩＤの設定
		IMobileSdkAdsUnityPlugin.registerInline (publisherId, mediaid, spotid);
		// レポーティング及びログ機能の設定
		IMobileSdkAdsUnityPlugin.start (spotid);
		
		if(left!=0||top!=0){
			Result = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.AD_TYPE_BANNER, x, y);
		}else{
			
			/* AD_ALIGN_LEFT以外の場合 */
			Result = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.AD_TYPE_BANNER, IMobileSdkAdsUnityPlugin.AdAlignPosition.AD_ALIGN_CENTER, IMobileSdkAdsUnityPlugin.AdValignPosition.AD_VALIGN_BOTTOM);
		}
		return Result;
		
	}
	

	// imobile レクタングル表示
	private int AwakeImobileRectangle (String publisherId,String mediaid, String spotid, Int32 left=0, Int32 top=0 ) {
		
		Int32 Result = 0;
		Int32 x = (Int32)(left*WidthDPI);
		Int32 y = (Int32)(top*HeightDPI);
		
		/* パブリッシャーＩＤの設定 */
		// メディアＩＤ、スポットＩＤの設定
		IMobileSdkAdsUnityPlugin.registerInline (publisherId, mediaid, spotid);
		// レポーティング及びログ機能の設定
		IMobileSdkAdsUnityPlugin.start (spotid);
		
		if(left!=0||top!=0){
			// 左上座標指定する場合
			Result = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.AD_TYPE_RECTANGLE, x, y);
		}else{
			// 画面中央に表示する場合
			Result = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.AD_TYPE_RECTANGLE, IMobileSdkAdsUnityPlugin.AdAlignPosition.AD_ALIGN_CENTER, IMobileSdkAdsUnityPlugin.AdValignPosition.AD_VALIGN_CENTER);
		}
		return Result;

	}


	
	// 画面表示は常に監視する
	void Update() {
		
		
		// インターステイシングチェック
		if(IntersAdsViewFlg==false){
			if( Input.GetKey(KeyCode.Escape)==true || Input.GetKey(KeyCode.Menu)==true || Input.GetKey(KeyCode.Home)==true){
				IntersAdsViewFlg=true;
				StartCoroutine("IntersAdsShowt");
			}
		}
		
	}

	#region 広告表示設定
	/// <summary>
	/// 各広告表示設定
	/// ※表示位置はスポットID作成時の位置になります。
	/// ※スポットIDは１つにつき、１つの表示位置しか設定できません。
	/// </summary>
	public void ImobileIconVIewSetting(bool enable,int Index=0){
		int iconCount =mImobileIconID.Count;
		if(iconCount!=0&&Index<iconCount){
			IMobileSdkAdsUnityPlugin.setVisibility (mImobileIconID[Index], enable);		
		}
	}

	public void ImobileBannerVIewSetting(bool enable,int Index=0){
		int bannerCount =mImobileBannerID.Count;
		if(bannerCount!=0&&Index<bannerCount){
			IMobileSdkAdsUnityPlugin.setVisibility (mImobileBannerID[Index], enable);
		}
	}
	
	public void ImobileRectangleVIewSetting(bool enable,int Index=0){
		
		if(enable==true&&null==Ads_MediumRectangleObjTemp){

			if(null!=Ads_MediumRectangleObj){
				Ads_MediumRectangleObjTemp=_ObjectInstanceRectangle(Ads_MediumRectangleObj,M_Camera.transform);
			}
		}else if(enable==false&&null!=Ads_MediumRectangleObjTemp){

			Destroy(Ads_MediumRectangleObjTemp);
			Ads_MediumRectangleObjTemp=null;
		}
		int RectangleCount =mImobileRectangleID.Count;
		if(RectangleCount!=0&&Index<RectangleCount){
			IMobileSdkAdsUnityPlugin.setVisibility (mImobileRectangleID[Index], enable);
		}
	}
	
	// imobile用フルスクリーンビュー
	public void ImobileFullScreenVIew(){
		#if UNITY_IPHONE
		IMobileSdkAdsUnityPlugin.show (iOS_FullScreen_imobile_spotID);
		#else
		IMobileSdkAdsUnityPlugin.show (Android_FullScreen_imobile_spotID);
		#endif
	}

	// 以下、各広告表示用フルスクリーンビュー関数
	
	// アドトラ
	public void AdfurikunFullScreenVIew(){
		// param2　→　0:広告HPを立ち上げについて確認できる/1:確認なし
		AdfurikunUtility.instance.showIntersAd (AdfurikunUtility.instance.gameObject,0);
	}
	
	// AID
	public void AidFullScreenVIew(){

	}
	
	// アドリス
	public void AdlantisFullScreenVIew(){
		// 広告ユニット設定をしていないとエラー
		if(Android_AdlantisInterstitial_ID.Length>0){
			AdLantis.AdSdk.AdlantisInterstitialNative.Instance.Show ();
		}
	}
	
	#endregion


	#region 広告WALL表示

	#region アプリ系広告
	// AMoAd Wall表示
	public void AdsShowAppliPromotion(){
		#if UNITY_ANDROID
		AndroidJavaClass pluginClass =new AndroidJavaClass("com.amoad.amoadsdk.unity.WallPlugin");
		AndroidJavaClass playerClass =new AndroidJavaClass("com.unity3d.player.UnityPlayer");     
		AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
		pluginClass.CallStatic("showWall", activity);
		pluginClass = null;
		playerClass = null;
		activity = null; 
		#endif
	}
	

	
	// imobileWall広告表示
	public void AdsShowImobileWallVIew(){
		#if UNITY_IPHONE
		IMobileSdkAdsUnityPlugin.show (iOS_Wall_imobile_spotID);
		#else
		IMobileSdkAdsUnityPlugin.show (Android_Wall_imobile_spotID);
		#endif
	}
	
	#endregion
	

	#endregion
	

	#region インターステイシング

	// 1.55秒待ってからインターステイシングを表示する
	public IEnumerator IntersAdsShowt()
	{
		float FirstStopTime =1.55f;
		yield return new WaitForSeconds(FirstStopTime);
		ImobileFullScreenVIew();
		IntersAdsViewFlg=false;
		yield return 0;
	}
	#endregion


}
