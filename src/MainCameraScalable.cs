/*
 * Letterboxes or pillarboxes a camera to a fixed 3:2 aspect on Awake. It computes a normalized
 * viewport rect and assigns it to the given camera, or to the camera tagged MainCamera when none
 * is set.
 */
using UnityEngine;


public class MainCameraScalable : MonoBehaviour {

    public Camera camera = null;

    // アスペクト比の幅
    private float m_Width_Aspect = 3f;

    // アスペクト比の高さ
    private float m_Height_Aspect = 2f;

    // Use this for initialization
    void Awake() {
        // カメラの表示設定変更処理
        CameraSizeChanging();
    }

    private void CameraSizeChanging() {

        // カメラが空なら、MainCameraをセットする
        if( null == camera ){
            camera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        }

        // アスペクト比を変更
        Rect rect = calcAspect(m_Width_Aspect, m_Height_Aspect);
        // Camera.rect is in viewport units, where 0 to 1 spans the screen.
        camera.rect = rect;
    }

    /// <summary>
    /// 指定したアスペクト比で表示できるよう、Rectの計算を行う
    /// </summary>
    /// <returns>Rect</returns>
    /// <param name="width">アスペクト比の幅</param>
    /// <param name="height">アスペクト比の高さ</param>
    private Rect calcAspect(float width, float height) {

        // 計算
        float wh_aspect = width / height;
        // Example: 1920x1080 gives 1.778/1.5 ≈ 1.185, so the else branch inverts it to 0.844 and
        // centers a full-height viewport at x ≈ 0.078.
        float screen_aspect = (float)Screen.width / (float)Screen.height / wh_aspect;

        // 指定したアスペクト比のままRectにセット。
        Rect rect = new Rect(0f, 0f, 1f, 1f);

      
        if (1.0f > screen_aspect) { // おそらくスマホ等の場合

            rect.x = 0;
            rect.y = (1 - screen_aspect) / 2;
            rect.width = 1;
            rect.height = screen_aspect;

        } else { // 横に余裕がある場合

            screen_aspect = 1.0f / screen_aspect; // 絶対に1以下になるから反転させる。

            // RectにArea情報をセット
            rect.x = (1.0f - screen_aspect) / 2;
            rect.y = 0f;
            rect.width = screen_aspect;
            rect.height = 1f;
        }

        return rect;
    }
}
