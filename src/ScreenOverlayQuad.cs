/*
 * Covers the face camera's view with a black quad whose alpha follows the public opacity field.
 * Update writes opacity into the quad's property block each frame and skips values that have not
 * changed. FadeIn and FadeOut fire their Animator trigger only when they are not already in that
 * state. When OnAnimationEnd is called, it passes the finished fade up the hierarchy as
 * OnFadeInEnd or OnFadeOutEnd. The quad is created in Start and destroyed together with this
 * component.
 */
using UnityEngine;

/// <summary>
/// 画面全体を覆いフェードイン・フェードアウトできるようにするクラス
/// </summary>
[RequireComponent(typeof(Animator))]
public class ScreenOverlayQuad : MonoBehaviour
{
    /// <summary>
    /// Current alpha of the cover, read by Update every frame, so changing this field is enough to
    /// change the overlay.
    /// </summary>
    public float opacity;

    /// <summary>
    /// 画面を塗りつぶすクワッド
    /// </summary>
    private Transform quad;

    private Animator animator;

    private int fadeoutId;

    private int fadeinId;

    /// <summary>
    /// アニメーションの状態
    /// </summary>
    private enum State
    {
        FadeIn,
        FadeOut,
        None
    }

    /// <summary>
    /// 現在の状態
    /// </summary>
    private State state;

    /// <summary>
    /// 前回の不透明度
    /// </summary>
    private float prevOpacity;

    void Awake()
    {
        animator = GetComponent<Animator>();

        fadeoutId = Animator.StringToHash("FadeOut");
        fadeinId = Animator.StringToHash("FadeIn");
    }

    // Use this for initialization
    void Start()
    {
		// クワッドを作成
        quad = GameObject.CreatePrimitive(PrimitiveType.Quad).transform;
		quad.transform.parent = transform;

		var camera = Globals.sharedInstance.faceCamera;

		// Both corners are taken 0.1 beyond HudZ, so the cover sits behind HUD elements placed at
		// HudZ.
		var leftTop = camera.ViewportToWorldPoint(new Vector3(0f, 1f, Constants.HudZ + 0.1f));
		var rightBottom = camera.ViewportToWorldPoint(new Vector3(1f, 0f, Constants.HudZ + 0.1f));

		// Sizes the quad to the view's extent at that depth and centres it halfway between the two
		// corners.
		quad.localScale = new Vector3(rightBottom.x - leftTop.x, rightBottom.y - leftTop.y, 1f);
		quad.position = Vector3.Lerp(leftTop, rightBottom, 0.5f);

        // A new material is made for this overlay; colour is then set per renderer through a
        // property block.
        var material = new Material(Shader.Find("Transparent/VertexLit"));

		quad.renderer.sharedMaterial = material;

        var block = new MaterialPropertyBlock();
        quad.renderer.GetPropertyBlock(block);
        // The first colour uses the opacity present at Start. A black specular colour stops the
        // lit shader from adding highlights.
        block.SetColor("_Color", new Color(0, 0, 0, opacity));
        block.SetColor("_SpecColor", Color.black);
        quad.renderer.SetPropertyBlock(block);

		// Removes the primitive's default collider so the cover takes no part in physics or
		// raycasts.
		Destroy(quad.collider);
	}

    // Update is called once per frame
    void Update()
    {
        SetOpacity(opacity);
    }

    /// <summary>
    /// Reports the end of the current fade to ancestors, and receivers are optional; in the None
    /// state nothing is sent.
    /// </summary>
    void OnAnimationEnd()
    {
        switch (this.state)
        {
            case State.FadeIn:
                SendMessageUpwards("OnFadeInEnd", SendMessageOptions.DontRequireReceiver);
                break;
            case State.FadeOut:
                SendMessageUpwards("OnFadeOutEnd", SendMessageOptions.DontRequireReceiver);
                break;
        }
    }

    /// <summary>
    /// 画面をゆっくりと暗くする
    /// </summary>
    public void FadeOut()
    {
        // The guard stops a repeat call during a fade-out from firing the trigger again.
        if (state != State.FadeOut)
        {
            state = State.FadeOut;
            animator.SetTrigger(fadeoutId);
        }
    }

    /// <summary>
    /// 画面をゆっくりと明るくする
    /// </summary>
    public void FadeIn()
    {
        if (state != State.FadeIn)
        {
            state = State.FadeIn;
            animator.SetTrigger(fadeinId);
        }
    }

    /// <summary>
    /// 画面の不透明度を指定どおり変更する
    /// </summary>
    /// <param name="opacity">不透明度</param>
    public void SetOpacity(float opacity)
    {
        // prevOpacity starts at 0, so an opacity of 0 is not rewritten here until it changes; the
        // colour set in Start covers that first value.
        if (opacity != this.prevOpacity)
        {
            var block = new MaterialPropertyBlock();
            this.quad.renderer.GetPropertyBlock(block);
            var color = new Color(0f, 0f, 0f, opacity);
            block.SetColor("_Color", color);
            this.quad.renderer.SetPropertyBlock(block);
            this.prevOpacity = opacity;
        }
    }

    void OnDestroy()
    {
        // The quad is its own object, so removing only this component still takes the cover away.
        Destroy(this.quad.gameObject);
    }
}
