/*
 * Encloses the camera's view with four invisible, kinematic quad walls at the screen edges, built
 * once in Start when createWall is set and given the shared physics material. Update sets global
 * gravity every frame from the device's tilt. Gravity is held in the world XY plane with a fixed
 * strength of 15, whatever the size of the tilt.
 */
using UnityEngine;

// ゲームオブジェクトに対するコンポーネントのアタッチメモ
public class Wall : MonoBehaviour
{

    public PhysicMaterial wallMaterial;

    /// <summary>
    /// When false, Start builds nothing and only the gravity update runs.
    /// </summary>
    public bool createWall = true;

    // Use this for initialization
    void Start()
    {
        if (createWall)
        {
            //カメラの座標を基に、画面の４隅の座標をワールド座標に変換
            Vector3 mPosScrLeftbottom = camera.ViewportToWorldPoint(new Vector3(0, 0, 0));
            Vector3 mPosScrRightbottom = camera.ViewportToWorldPoint(new Vector3(1, 0, 0));
            Vector3 mPosScrLeftUp = camera.ViewportToWorldPoint(new Vector3(0, 1, 0));
            Vector3 mPosScrRightUp = camera.ViewportToWorldPoint(new Vector3(1, 1, 0));

            // 当たり判定用のゲームオブジェクト４つ作る
            GameObject mWallUnder = GameObject.CreatePrimitive(PrimitiveType.Quad); //下
            GameObject mWallLeft = GameObject.CreatePrimitive(PrimitiveType.Quad); //左
            GameObject mWallRight = GameObject.CreatePrimitive(PrimitiveType.Quad); //右
            GameObject mWallUpper = GameObject.CreatePrimitive(PrimitiveType.Quad); //上

            // 4行:Rendererをfalseで埋める
            mWallUnder.renderer.enabled = false;
            mWallLeft.renderer.enabled = false;
            mWallRight.renderer.enabled = false;
            mWallUpper.renderer.enabled = false;

            // mWallUnder, mWallLeft, mWallRight, mWallUpperの位置を決める
            mWallUnder.transform.position = Vector3.Lerp(mPosScrLeftbottom, mPosScrRightbottom, 0.5f);
            // Each wall is centred on the midpoint of its screen edge, with corners taken at
            // viewport depth 0.
            mWallLeft.transform.position = Vector3.Lerp(mPosScrLeftbottom, mPosScrLeftUp, 0.5f);
            mWallRight.transform.position = Vector3.Lerp(mPosScrRightbottom, mPosScrRightUp, 0.5f);
            mWallUpper.transform.position = Vector3.Lerp(mPosScrLeftUp, mPosScrRightUp, 0.5f);

            float mWidthScreen = mPosScrRightbottom.x - mPosScrLeftbottom.x; //画面の横幅
            float mHeightScreen = mPosScrLeftUp.y - mPosScrLeftbottom.y; //画面の縦幅

            // For example, the bottom wall is as wide as the screen, 200 along its local y and 0.1
            // along its local z before rotation.
            float mThick = 200f; //奥行きは適当に指定

            // mWallUnder, mWallLeft, mWallRight, mWallUpperの大きさを調整し、配置する
            mWallUnder.transform.localScale = new Vector3(mWidthScreen, mThick, 0.1f);
            mWallLeft.transform.localScale = new Vector3(mThick, mHeightScreen, 0.1f);
            mWallRight.transform.localScale = new Vector3(mThick, mHeightScreen, 0.1f);
            mWallUpper.transform.localScale = new Vector3(mWidthScreen, mThick, 0.1f);

            // Each half-turn sends the quad's 200-unit side into the depth axis. For the bottom
            // wall, local y becomes -z and the face normal becomes -y, so the plane lies flat
            // along the bottom edge and reaches into the scene.
            mWallUnder.transform.Rotate(new Vector3(0, -1, 1), 180f); //カメラと正対するように回転させる
            mWallLeft.transform.Rotate(new Vector3(-1, 0, 1), 180f); //カメラと正対するように回転させる
            mWallRight.transform.Rotate(new Vector3(1, 0, 1), 180f); //カメラと正対するように回転させる
            mWallUpper.transform.Rotate(new Vector3(0, 1, 1), 180f); //カメラと正対するように回転させる

            // 壁にMeshColliderとmewPhysicsMaterialの追加
            mWallUnder.AddComponent<MeshCollider>().sharedMaterial = wallMaterial;
            mWallLeft.AddComponent<MeshCollider>().sharedMaterial = wallMaterial;
            mWallRight.AddComponent<MeshCollider>().sharedMaterial = wallMaterial;
            mWallUpper.AddComponent<MeshCollider>().sharedMaterial = wallMaterial;

            // 壁に重力の影響を受けさせないようにする
            Rigidbody mRbUnder = mWallUnder.AddComponent<Rigidbody>();
            Rigidbody mRbLeft = mWallLeft.AddComponent<Rigidbody>();
            Rigidbody mRbRight = mWallRight.AddComponent<Rigidbody>();
            Rigidbody mRbUpper = mWallUpper.AddComponent<Rigidbody>();
            // Kinematic bodies ignore gravity and forces, so the walls stay fixed while the tilt
            // gravity below moves other bodies.
            mRbUnder.isKinematic = true;
            mRbLeft.isKinematic = true;
            mRbRight.isKinematic = true;
            mRbUpper.isKinematic = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 acce = Input.acceleration;
        // Drops z so gravity stays in the XY plane. For example, (0.3, -0.4, -0.8) becomes (0.3,
        // -0.4, 0), normalises to (0.6, -0.8, 0) and scales to (9, -12, 0). A zero reading
        // normalises to zero, which gives no gravity.
        acce = new Vector3(acce.x, acce.y, 0);
        acce = acce.normalized * 15;
        Physics.gravity = acce;
    }
}
