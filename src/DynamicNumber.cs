using System.Collections;
using UnityEngine;

public class DynamicNumber: MonoBehaviour
{
    // ナンバー位置
    private Vector3 numberPosition;
    // ナンバーサイズ
    private Vector3 numberScale;
    // ナンバータグ
    private string numberTag;
    // ナンバーハッシュテーブル
    private Hashtable numberTable;

    // コンストラクタ
    public DynamicNumber(Vector3 position, Vector3 scale, string tag)
    {
        numberPosition = position;
        numberScale = scale;
        numberTag = tag;
        numberTable = new Hashtable();
    }

    /*
     * 位置、大きさのセッター
     */ 
    public void setNumberPosition(Vector3 position)
    {
        numberPosition = position;
    }
    public void setNumberScalse(Vector3 scale)
    {
        numberScale = scale;
    }

    // スコア設定
    public void dispDynamicNumber(int score) {

        // 桁数回
        string s = score.ToString();
        int sLength = s.Length;
        for (int i=0; i<sLength; i++)
        {
            // 表示数字計算
            // Digit i counts from the ones place. For 472 and i = 1, 472 % 100 = 72 and 72 / 10 =
            // 7.2, which floors to 7 and loads number7.
            float mod = score % Mathf.Pow(10f, i + 1f);
            float digit = mod / Mathf.Pow(10f, i);

            // マテリアル読み込む
            Material number = Resources.Load("Materials/DynamicNumber/number" + Mathf.Floor(digit).ToString()) as Material;

            // 格納先ナンバーを探す
            GameObject go = (GameObject)this.numberTable[i.ToString()];
            // Digit objects are reused by index; those past the new length are removed below.
            // Each higher digit sits scale.x * 10 further left of the ones digit, placed on every
            // display, so position changes move existing digits too.
            float x = (numberPosition.x) - (numberScale.x*10f * i);
            if (go == null)
            {
                // 無かったら配置
                GameObject goPrefab = Resources.Load("Prefab/number") as GameObject;
                go = Instantiate(goPrefab, new Vector3(x, numberPosition.y, numberPosition.z), Quaternion.Euler(90f, 180f, 0f)) as GameObject;
                // ハッシュテーブル登録
                numberTable[i.ToString()] = go;
            }

            // マテリアル上書きと大きさ更新
            go.renderer.material = number;
            go.transform.position = new Vector3(x, numberPosition.y, numberPosition.z);
            go.transform.localScale = numberScale;
            // タグ更新
            go.tag = numberTag;
        }

        // A shorter number leaves no higher digit of the one before.
        for (int i=sLength; numberTable.ContainsKey(i.ToString()); i++)
        {
            Destroy((GameObject)numberTable[i.ToString()]);
            numberTable.Remove(i.ToString());
        }
    }

    public void dynamicNumberAllDestroy(string tag)
    {
        GameObject[] goAll = GameObject.FindGameObjectsWithTag(tag);
        if (goAll != null){
            for (int i=0; i<goAll.Length; i++)
                Destroy(goAll[i]);
        }
    }
}
