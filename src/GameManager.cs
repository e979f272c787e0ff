using UnityEngine;
using SonyMobile.AREffect.Theme.Unity;

/// <summary>
/// The start of the game: runs the levels one prefab at a time, as its only level child.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager sharedInstance;

    public AREffectClient client;

    /// <summary>
    /// Level prefabs in index order: terms, tutorial, start, game, then the four prize levels.
    /// </summary>
    public GameObject[] levels;

    private GameObject current;
    private int level;

    void Awake()
    {
        sharedInstance = this;
        Balloon.ClearReferences();
    }

    void Start()
    {
        ChangeLevel(0, null);
    }

    /// <summary>
    /// The new level gets OnAttach with this manager before its Start runs.
    /// </summary>
    public void ChangeLevel(int level, object param)
    {
        if (current != null)
        {
            Destroy(current);
        }
        current = Instantiate(levels[level]) as GameObject;
        AttachGameObject(current.transform);
        this.level = level;
        current.SendMessage("OnAttach", this);
    }

    public int GetLevel()
    {
        return level;
    }

    public void AttachGameObject(Transform t)
    {
        t.parent = transform;
    }

    /// <summary>
    /// True while the terms are accepted and no menu or dialog is up.
    /// </summary>
    public bool isGameAvaliable()
    {
        return TermsDialogManager.Accepted && !MenuUI.IsMenuVisible;
    }
}
