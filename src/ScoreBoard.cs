/*
 * Opens and closes a board with Animator triggers and reports whether it is fully open. Opened
 * changes only when the animation calls OnEndOpen or OnEndClose. It therefore stays false while
 * the board is opening and true while it is closing.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class ScoreBoard : MonoBehaviour
{
    private Animator animator;

    private int openId;

    private int closeId;

    private bool opened;
    
    public bool Opened
    {
        get
        {
            return opened;
        }
    }

    void Awake()
    {
        animator = GetComponent<Animator>();
        openId = Animator.StringToHash("Open");
        closeId = Animator.StringToHash("Close");
    }

    public void Open()
    {
        animator.SetTrigger(openId);
    }

    public void Close()
    {
        animator.SetTrigger(closeId);
    }

    public void OnEndOpen()
    {
        opened = true;
    }

    public void OnEndClose()
    {
        opened = false;
    }
}
