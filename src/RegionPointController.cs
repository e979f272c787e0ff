/*
 * Watches the face targeted by the parent AREffectEffector and, while the mouth counts as open,
 * launches bomb instances from it at a fixed rate. Each frame it compares the distances between
 * two pairs of MouthRegion points and stores the verdict in the static openedMouth. It also adds
 * up frame time so that one bomb spawns per interval. Each bomb starts at a random mouth point, is
 * pushed along the face's orientation with a little random spread, and is parented under the game
 * level's child object. dispRegionPoint places reusable marker objects and colors the first point
 * by openedMouth.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using SonyMobile.AREffect.Theme.Unity;

public class RegionPointController : MonoBehaviour
{
    public GameObject bombPrefab;
    /// <summary>
    /// エフェクトコンポーネント
    /// </summary>
    AREffectEffector effector;

    /// <summary>
    /// 認識した顔の情報
    /// </summary>
    private AREffectClient.Face face;

    /// レギオンポイントオブジェクトのリスト
    private List<GameObject> regionPointList;

    /// レギオンポイントオブジェクト表示フラグ
    private bool showFlag;

    /// レギオンポイントオブジェクトの最大数
    private int totalCount;

    ///アスペクト比の計算
    private float aspect;

    /// <summary>
    /// レギオンポイントオブジェクト
    /// </summary>
    public GameObject RegionPointObject;

    /// レギオンポイントオブジェクト表示フラグのプロパティ
    public bool IsShow
    {
        get { return showFlag; }
    }

    /// 開始時初期化処理
    void Start()
    {
        // AREffectEffectorの取得
        effector = Util.SearchParentEffector(transform);
        showFlag = true;
        regionPointList = new List<GameObject>();
    }

    /// <summary>
    /// Seconds of open-mouth time not yet spent on a bomb. The value carries over between frames
    /// and keeps its value while the mouth is closed.
    /// </summary>
    private float timeBuffer = 0;
    public float interval = 0.4f;
    /// <summary>
    /// Static so other code can read the latest mouth state. It keeps its last value while no face
    /// is present.
    /// </summary>
    public static bool openedMouth = false;

    /// メインループ
    void Update()
    {
        // AREffectEffectorの取得
        if (effector != null)
        {
            face = effector.TargetFace;
            // Screen width over height, which scales the recognizer's x; for example, 1920x1080
            // gives about 1.78.
            aspect = (float)Screen.width / Screen.height;
            totalCount = 0;

            // 認識している顔が存在し、描画を許可される場合は口の開き具合を判定する
            if (face != null && showFlag == true)
            {
                float mouthHeight, mouthWidth, mouthRatio;
                // The ratio is the distance between points 2 and 6 divided by the distance between
                // points 0 and 4.
                Vector2 heightVector = face.MouthRegion[0].Position - face.MouthRegion[4].Position;
                mouthHeight = heightVector.magnitude;
                Vector2 widthVector = face.MouthRegion[2].Position - face.MouthRegion[6].Position;
                mouthWidth = widthVector.magnitude;
                mouthRatio = mouthWidth / mouthHeight;
                // A ratio above 0.175 or below 0.1 counts as open. For example, distances 0.02
                // over 0.1 give 0.2, which is open, while 0.015 over 0.1 give 0.15, which is not.
                openedMouth = mouthRatio > 0.175f || mouthRatio < 0.1f;

                if( openedMouth )
                {
                    timeBuffer += Time.deltaTime;
                    if( timeBuffer > interval )
                    {
                        // Subtracting interval rather than zeroing keeps the leftover time; for
                        // example, a buffer of 0.45 with an interval of 0.4 leaves 0.05. At most
                        // one bomb spawns per frame.
                        timeBuffer -= interval;
                        GameObject bomb = Instantiate( bombPrefab ) as GameObject;
                        // The int Range excludes its maximum, so the index stays below the array length.
                        Vector3 random_pos = face.MouthRegion[UnityEngine.Random.Range( 0, face.MouthRegion.Length )].Position;
                        // Scaling x by aspect and fixing z at Constants.StandardZ places the bomb
                        // in the same space dispRegionPoint uses for markers.
                        random_pos.x *= aspect;
                        random_pos.z = Constants.StandardZ;
                        bomb.transform.position = random_pos;
                        bomb.transform.rotation = UnityEngine.Random.rotation;
                        Rigidbody rigidbody = bomb.GetComponent<Rigidbody>();
                        // The basis applies roll about z, pitch about x and yaw about y, converted
                        // from radians. It then adds a random tilt of up to about five degrees.
                        // Vector3.back rotated by this basis sets the launch direction at 6 units
                        // per second, regardless of mass.
                        Quaternion basis = Quaternion .AngleAxis(face.Roll*Mathf.Rad2Deg, new Vector3(0f, 0f, 1f)) * Quaternion .AngleAxis(face.Pitch*Mathf.Rad2Deg, new Vector3(1f, 0f, 0f)) * Quaternion .AngleAxis(face.Yaw*Mathf.Rad2Deg, new Vector3(0f, 1f, 0f)) * Quaternion .Euler(UnityEngine.Random.insideUnitSphere * 5.0f);
                        rigidbody.AddForce( basis * Vector3 .back*6.0f, ForceMode.VelocityChange );
                        rigidbody.AddTorque( UnityEngine.Random.insideUnitSphere * 5.0f, ForceMode.VelocityChange );
                        bomb.layer = LayerMask.NameToLayer("Bullet");
                        GameLevel level = GameLevel.sharedGameLevel();
                        bomb.transform.parent = level.childGameObject;
                    }
                }
            }
        }
    }

    /// レギオンポイントオブジェクトの描画
    private void dispRegionPoint(
        AREffectClient.Face.RegionPoint[] regionPoint)
    {
        // 各ポイントの指標オブジェクト描画
        for (int i = 0; i < regionPoint.Length; i++)
        {
            // 全体の数がリスト数を超えている場合は、リストに新規オブジェクトを生成して追加する
            if (totalCount >= regionPointList.Count)
            {
                // Update resets totalCount to zero each frame, so the list grows only when a frame
                // needs more markers than any frame before it.
                GameObject obj = Instantiate(RegionPointObject) as GameObject;
                obj.transform.parent = transform;
                obj.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                obj.SetActive(true);
                regionPointList.Add(obj);
            }

            // レギオンポイントオブジェクトの描画
            Vector3 position = regionPoint[i].Position;
            position.x *= aspect;
            position.z = Constants.StandardZ;
            regionPointList[totalCount].transform.position = position;
            regionPointList[totalCount].transform.localScale = Vector3.one * 0.1f;

            // A property block sets the color on each renderer without making a separate material
            // for each marker.
            MaterialPropertyBlock block = new MaterialPropertyBlock();
            regionPointList[totalCount].renderer.GetPropertyBlock(block);
            // Only the first point is colored, white while the mouth is closed and red while it is
            // open. All other points are black.
            float red = i == 0 ? 1f : 0f;
            block.SetColor("_Color", new Color(red, openedMouth ? 0 : red, openedMouth ? 0 : red));
            regionPointList[totalCount].renderer.SetPropertyBlock(block);

            totalCount++;
        }
    }

    /// レギオンポイントオブジェクト表示・非表示設定
    public void SetShow(bool show)
    {
        // Hiding the markers also stops bomb spawning, since Update checks showFlag.
        foreach (GameObject obj in regionPointList)
        {
            obj.SetActive(show);
        }

        showFlag = show;
    }
}
