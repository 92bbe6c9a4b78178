/*
 * Maps GUI rectangles laid out on a fixed design canvas onto the current screen while keeping the
 * canvas aspect ratio. The constructor runs Calc once, which reads Screen and stores a uniform
 * scale and a centering offset. Every GetRect and GetRectHalf call applies those two stored
 * values, so the results reflect the screen size at construction time.
 */
using UnityEngine;

public class GuiScaler : MonoBehaviour
{

    // 各プロパティ
    private float _scale;
    private Vector2 _offset;

     // 初期化 引数:ピクセルで設計した幅、高さ、縦画面かどうか
    // Awake()で呼んでください
    public GuiScaler (int fixWidth = 1300, int fixHeight = 960, bool isPortrait = false)
    {
        // 計算
        Calc(fixWidth, fixHeight, isPortrait);
    }

    // 画面サイズを取得して各プロパティをセット
    private void Calc(int w, int h, bool portrait) 
    {
		
		
        // Portrait swaps the design sides so the design aspect is compared in the same orientation
        // as the screen.
        float width = portrait ? h : w;
        float height = portrait ? w : h;
		float wh_ratio = width / height;

        // ratio is screen aspect over design aspect. Example: a 1300x960 design on 1920x1080 gives
        // 1.778/1.354 ≈ 1.31, so the else branch runs with scale 1080/960 = 1.125 and offset.x ≈
        // 0.119*1920 ≈ 228, which centers the 1462-pixel-wide canvas.
        float ratio = Screen.width / (float)Screen.height / wh_ratio ;

        // 設計
        Rect r = new Rect (0, 0, 1, 1);

        if ( 1.0f > ratio ) { // 縦にゆとりがある場合

            r.x = 0;
            r.width = 1;
            r.y = (1 - ratio) / 2;
            r.height = ratio;
            _scale = Screen.width / width;

        } else { // 横にゆとりがある場合
            ratio = 1.0f / ratio;
            r.x = (1.0f - ratio) / 2;
            r.width = ratio;
            r.y = 0;
            r.height = 1;
            _scale = Screen.height / height;
        }

        _offset.x = r.x * Screen.width;
        _offset.y = r.y * Screen.height;
    }

    // 指定したサイズを当初の比率に合わせて返す
    
	public Rect GetRect ( float x, float y, float width, float height )
    {
        Rect r = new Rect ( _offset.x + x * _scale,
                _offset.y + y * _scale,
                width * _scale,
                height * _scale );
        return r;
    }

    public Rect GetRect ( Rect rect ) {

        return GetRect ( rect.x, rect.y, rect.width, rect.height);
    }

    // 指定したサイズを当初の比率に合わせ、半分にして返す
    public Rect GetRectHalf ( float x, float y, float width, float height )
    {
        // The offset is halved along with the position and size.
        Rect r = new Rect ( (_offset.x + x * _scale) / 2,
                (_offset.y + y * _scale) / 2,
                width * _scale / 2,
                height * _scale / 2 );
        return r;
    }

    public Rect GetRectHalf ( Rect rect ) {

        return GetRectHalf ( rect.x, rect.y, rect.width, rect.height);
    }
	
	

}
