using UnityEngine;

public class top : MonoBehaviour {//スタートボタンとゲーム画面移動の制御


	Ray ray;
	RaycastHit hit;
	bool btn_f = false;
	Transform pressedButton;

	[SerializeField]
	private AudioClip ButtonSE;


	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

		ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast (ray, out hit, 100)){
			if(hit.transform.gameObject.name == "TitleButton"){
				if(Input.GetMouseButtonDown(0)){
					audio.PlayOneShot(ButtonSE);
					// Shrinking by 0.8 and restoring by 1.25 cancels out, since 0.8 × 1.25 = 1.
					hit.transform.localScale = hit.transform.localScale * 0.8f;
					pressedButton = hit.transform;
					btn_f = true;
				}
				// btn_f makes a release count only after a press on this button.
				if(Input.GetMouseButtonUp(0) && btn_f){
					hit.transform.localScale = hit.transform.localScale * 1.25f;
					pressedButton = null;
					Application.LoadLevel ("GameLevel");
				}
			}else{
				// Moving off the button clears the press, so releasing elsewhere never starts the
				// game.
				btn_f = false;
			}
		}
		// A release anywhere else restores the button too and ends the press.
		if(Input.GetMouseButtonUp(0) && pressedButton != null){
			pressedButton.localScale = pressedButton.localScale * 1.25f;
			pressedButton = null;
			btn_f = false;
		}

	}
}
