/*
 * Drives a shop screen that pages through bodies 1–4, shows each body's price, level, bonus and
 * ability icons, and lets the player buy levels or choose the active body. Start loads the
 * selected body and the coins from SaveManager and builds the page. Buttons report presses by
 * Transform and are dispatched by object name. Per-body values come from
 * PlayerData.playerSpecArray rows indexed by body number: columns 1–3 hold icon counts, 4 the
 * level, 5 the price and 6 the bonus. changeMaterial caches these in the Int fields that
 * PurchaseBody and SelectBody test.
 */
using UnityEngine;

public class ShopInfoScript : MonoBehaviour {
	#region 値定義
	/// <summary>
	/// Icons per row; each icon array needs at least this many entries because putIcon indexes up
	/// to it.
	/// </summary>
	private const int MAX_ICON = 5;
	int MshopNo = 1;
	[SerializeField]
	GameObject PriceButton;
	[SerializeField]
	GameObject SelectButton;
	[SerializeField]
	GameObject SelectMark;
	[SerializeField]
	TextMesh[] shopTexts;
	[SerializeField]
	GameObject gobodyImage;
	[SerializeField]
	Texture[] bodyTexture;
	[SerializeField]
	Texture[] ButtonTextureS;
	[SerializeField]
	Texture coinShort;
	[SerializeField]
	GameObject nextButton;
	[SerializeField]
	GameObject backButton;
	[SerializeField]
	AudioClip PriceSE;
	[SerializeField]
	AudioClip ButtonSE;
	[SerializeField]
	AudioClip ButtonNGSE;
	/// <summary>
	/// Set only at the end of Start, so button events before the page is built are ignored.
	/// </summary>
	bool canClick = false;	// ボタン押下可能フラグ

	[SerializeField]
	GameObject[] BlastIcon;
	[SerializeField]
	GameObject[] ReviveIcon;
	[SerializeField]
	GameObject[] ShieldIcon;
	
	int beforeColkey;

	int IntCoin;
	int IntPrice;
	int IntBodyLv;
	int IntBonus;
	bool bSettlementFlg = false;	// 決済処理中フラグ
	bool SelectFlg;
	int active_icon_num;		//	アクティブにするアイコン数
	string obj_name;			//	タッチしたオブジェクト名
	int bodyPrice;
	int del_no;
	
	// ボタン関連
	bool btnBack_f;				//	背景押下フラグ
	bool btnNext_f;				//	背景押下フラグ
	bool btnShopBy_f;			//	shop押下フラグ
	RaycastHit hit;
	Ray ray;
	
	static int instances ;
	private static ShopInfoScript myInstance = null;
	         public static ShopInfoScript Instance{
		         get{
			         if(myInstance == null){
				         myInstance = FindObjectOfType(typeof(ShopInfoScript)) as ShopInfoScript;
			         }
			         return myInstance;
		         }
	         }
	#endregion
	void Start () {
		// シングルトンであることを確認
		instances++ ;
		// The static counter counts every started copy; only the first becomes myInstance, and
		// later copies just log.
		if( instances>1 ){
			Debug.Log(
				"Warning: There are more than one ShopInfoScript at the level");
		} else {
			myInstance = this;
		}
		Debug.Log(SaveManager.GetSelectBody());
		MshopNo = SaveManager.GetSelectBody();
		// Coins are read before changeMaterial because it compares IntCoin with the price to pick
		// the buy button texture.
		IntCoin = SaveManager.GetCoins ();
		shopTexts [0].text = IntCoin.ToString ();
		// Called before changeMaterial and putIcon read this body's row of playerSpecArray.
		PlayerData.UpdatePlayerData(MshopNo);
		changeMaterial (MshopNo);
		putIcon();
		// Back is hidden on body 1 and next on body 4; ButtonUp repeats this after every press.
		switch (MshopNo) {
		case 1:
			backButton.active = false;
			nextButton.active = true;
			break;
		case 2:
			backButton.active = true;
			nextButton.active = true;
			break;
		case 3:
			backButton.active = true;
			nextButton.active = true;
			break;
		case 4:
			backButton.active = true;
			nextButton.active = false;
			break;
		}
		canClick = true;
	}
	public void putIcon(){
		// Each row shows the first count icons and hides the rest; a count of 0 hides all five,
		// and a count above 5 shows all five.
		int count = PlayerData.playerSpecArray [MshopNo, 1];
		for (int i=0; i < MAX_ICON; i++){
			if (i < count){
				BlastIcon[i].SetActive(true);
			} else {
				BlastIcon[i].SetActive(false);
			}
		}
		count = PlayerData.playerSpecArray [MshopNo, 2];
		for (int i=0; i < MAX_ICON; i++){
			if (i < count){
				ReviveIcon[i].SetActive(true);
			} else {
				ReviveIcon[i].SetActive(false);
			}
		}
		count = PlayerData.playerSpecArray [MshopNo, 3];
		for (int i=0; i < MAX_ICON; i++){
			if (i < count){
				ShieldIcon[i].SetActive(true);
			} else {
				ShieldIcon[i].SetActive(false);
			}
		}
	}
	
	public void ButtonDown(Transform button)
	{
		if (!canClick) return;
		// Scaling by 0.8 here and 1.25 in ButtonUp restores the size, since 0.8 × 1.25 = 1.
		button.transform.localScale *= 0.8F;
	}
	public void ButtonUp(Transform button)
	{
		if (!canClick) return;
		
		button.transform.localScale *= 1.25F;
		string buttonName = button.name;
		switch (buttonName) {
		case "backPage" :
			audio.PlayOneShot(ButtonSE);
			// Paging clamps to 1–4, so back on body 1 rebuilds the same page.
			MshopNo = (MshopNo > 1)? MshopNo - 1 : 1;
			changeMaterial(MshopNo);
			putIcon();
			break;
		case "nextPage" :
			audio.PlayOneShot(ButtonSE);
			MshopNo = (MshopNo < 4)? MshopNo + 1 : 4;
			changeMaterial(MshopNo);
			putIcon();
			break;
		case "Shop_button" :
			PurchaseBody ();
			break;
		case "Select_button" :
			SelectBody();
			break;
		case "TitleButton" :
			audio.PlayOneShot(ButtonSE);
			Application.LoadLevel("GameLevel");
			break;
		default:
			break;
		}
		switch (MshopNo) {
		case 1:
			backButton.active = false;
			nextButton.active = true;
			break;
		case 2:
			backButton.active = true;
			nextButton.active = true;
			break;
		case 3:
			backButton.active = true;
			nextButton.active = true;
			break;
		case 4:
			backButton.active = true;
			nextButton.active = false;
			break;
		}
	}
	/// <summary>
	/// テキストとイメージの切り替え
	/// </summary>
	/// <param name="shopNo">Shop no.</param>
	void changeMaterial (int shopNo)
	{
		// Numbers above 4 or below 0 leave the page unchanged; bodyTexture is indexed from 0, so
		// body n uses entry n-1.
		if ( 0 > shopNo || 4 < shopNo)
			return;
		MshopNo = shopNo;
		gobodyImage.renderer.material.mainTexture = bodyTexture[shopNo-1];
		IntBonus = PlayerData.playerSpecArray[shopNo,6];
		shopTexts [3].text = "+"+IntBonus.ToString()+"%";
		IntPrice = PlayerData.playerSpecArray[shopNo,5];
		shopTexts [1].text = IntPrice.ToString();
		IntBodyLv = PlayerData.playerSpecArray[shopNo,4];
		// Level 0 marks an unowned body, though its level text still reads 1.
		if (IntBodyLv == 0)
		{
			shopTexts[2].text = "1";
		}
		else
		{
			shopTexts[2].text = IntBodyLv.ToString();
		}
		SelectFlg = (SaveManager.GetSelectBody () == shopNo);
		SelectMark.active = SelectFlg;
		// Unowned bodies get select texture 5 and buy texture 0 or 1 by affordability; owned
		// bodies get 6 or 4 by selection, and upgrade texture 2 or 3.
		if (IntBodyLv == 0)
		{
			SelectButton.renderer.material.mainTexture = ButtonTextureS[5];
			
			if( IntCoin >= IntPrice )
			{
				PriceButton.renderer.material.mainTexture = ButtonTextureS[0];
			}
			else
			{
				PriceButton.renderer.material.mainTexture = ButtonTextureS[1];
			}
		}
		else 
		{
			if( SelectFlg)
			{
				SelectButton.renderer.material.mainTexture = ButtonTextureS[6];
			}
			else
			{
				SelectButton.renderer.material.mainTexture = ButtonTextureS[4];
			}
			// The purchasable texture is used only when coins reach the price and the level is
			// below the 99 cap.
			if( (IntCoin >= IntPrice) && (IntBodyLv < 99) )
			{
				PriceButton.renderer.material.mainTexture = ButtonTextureS[2];
			}
			else
			{
				PriceButton.renderer.material.mainTexture = ButtonTextureS[3];
			}
		}
	}
	// 体にセレクト
	void  SelectBody()
	{
		// An unowned body plays the NG sound; an already selected body returns silently.
		if (IntBodyLv == 0 || SelectFlg) {
			if (IntBodyLv == 0) {
				audio.PlayOneShot (ButtonNGSE);
			}
			return;
		} else {
			audio.PlayOneShot (ButtonSE);
			SaveManager.SetSelectBody (MshopNo);
			SelectMark.active = true;
			SelectFlg = true;
			SelectButton.renderer.material.mainTexture = ButtonTextureS [6];
		}
	}

	// サプリ購入処理
	void PurchaseBody ()
	{
		if ( bSettlementFlg || IntCoin < IntPrice || IntBodyLv >= 99 )
		{
			audio.PlayOneShot(ButtonNGSE);
			return;
		}
		bSettlementFlg = true;

		audio.PlayOneShot (PriceSE);
		// Example: 500 coins and a price of 300 leave 200, which is saved and shown at once.
		IntCoin = IntCoin - IntPrice;
		SaveManager.SetCoins (IntCoin);
		shopTexts [0].text = IntCoin.ToString();
		if (IntBodyLv < 99) {
			IntBodyLv++;
		}
		SaveManager.SetBodyLevel(MshopNo, IntBodyLv);
		PlayerData.UpdatePlayerData(MshopNo);
		// Reloads price, bonus and level for the new level and redraws the buttons against the
		// reduced coins.
		changeMaterial(MshopNo);
		putIcon();
		bSettlementFlg = false;
	}
}
