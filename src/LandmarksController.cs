/*
 * Shows each landmark the AR client recognizes as an instance of LandmarkObject, parented to this
 * object and reused across frames. The list of instances only grows. Each frame places the first
 * LandmarkCount instances at the landmark positions times WorldScale and shrinks the rest to zero
 * scale rather than destroying them. SetShow toggles every instance along with the flag that gates
 * the per-frame update.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using SonyMobile.AREffect.Theme.Unity;

public class LandmarksController : MonoBehaviour
{
    /// 指標オブジェクト表示フラグ
    private bool showFlag;

    /// クライアント
    public AREffectClient Client;

    /// 指標オブジェクト
    public GameObject LandmarkObject;

    /// デバッグ表示用テキスト
    public GUIText DebugText;

    /// 指標オブジェクトのリスト
    private List<GameObject> landmarkList = new List<GameObject>();

    /// 指標オブジェクト表示フラグのプロパティ
    public bool IsShow
    {
        get { return showFlag; }
    }

    /// 開始時初期化処理
    void Start()
    {
        landmarkList = new List<GameObject>();
        showFlag = true;
    }

    /// メインループ
    void Update()
    {
        // 認識結果の取得
        int count = Client.RecognitionResult.LandmarkCount;

        // 指標オブジェクト群の描画
        if (showFlag)
        {
            // 不要な指標オブジェクトの非表示処理
            for (int i = count; i < landmarkList.Count; i++)
            {
                // Instances left over from frames with more landmarks stay in the list at zero
                // scale, ready for reuse.
                landmarkList[i].transform.localScale = Vector3.zero;
            }

            // 指標オブジェクトの描画
            for (int i = 0; i < count; i++)
            {
                // 指標のポジション
                Vector3 position = Client.RecognitionResult.Landmarks[i].Position;

                // 指標オブジェクトが足りなければ、生成して初期化する
                if (i >= landmarkList.Count)
                {
                    // A new instance is made only when i equals the list length, so the indexing
                    // below always finds an entry.
                    GameObject landmark = Instantiate(LandmarkObject) as GameObject;
                    landmark.transform.parent = transform;
                    landmark.SetActive(true);
                    landmarkList.Add(landmark);
                }
                
                // 指標の描画
                landmarkList[i].transform.position = position*Client.WorldScale;
                // This restores full size to any instance that an earlier frame shrank to zero.
                landmarkList[i].transform.localScale = Vector3.one;
            }
        }
    }

    /// 指標オブジェクト表示・非表示設定
    public void SetShow(bool show)
    {
        // While hidden, Update neither moves nor creates instances, so the list stays as it is
        // until SetShow(true).
        for (int i = 0; i < landmarkList.Count; i++)
        {
            landmarkList[i].SetActive(show);
        }

        showFlag = show;
    }
}
