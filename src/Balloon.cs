/*
 * Keeps a static registry of speech balloons by key, so any code can open or close a balloon by
 * its key string without holding a reference. Each balloon adds itself in Start. Open sets the
 * text and fires the Open animator trigger, and Close fires Close. An isOpen flag turns repeated
 * calls into no-ops.
 */
using System.Collections.Generic;
using UnityEngine;

public class Balloon : MonoBehaviour
{
    /// <summary>
    /// Empties the registry. Entries otherwise stay after their balloons are gone, and a new
    /// balloon that reuses a key would make Add in Start throw.
    /// </summary>
    public static void ClearReferences()
    {
        sharedInstances.Clear();
    }

    private static Dictionary<string, Balloon> sharedInstances = new Dictionary<string, Balloon>();
    
    private Animator animator;
    public string key;
    public EffectManager textEffect;

    private int openId;
    private int closeId;

    private bool isOpen;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        openId = Animator.StringToHash("Open");
        closeId = Animator.StringToHash("Close");
    }

    private void Start()
    {
        // Keys must be unique among registered balloons, because Dictionary.Add throws on a
        // duplicate key.
        sharedInstances.Add(key, this);
    }

    public static void Open(string key, string text)
    {
        Balloon bl = null;
        // An unknown key leaves bl null, so opening or closing an unregistered balloon does
        // nothing.
        sharedInstances.TryGetValue(key, out bl);
        if (bl != null)
        {
            bl.Open(text);
        }
    }

    public static void Close(string key)
    {
        Balloon bl = null;
        sharedInstances.TryGetValue(key, out bl);
        if (bl != null)
        {
            bl.Close();
        }
    }

    public void Open(string text)
    {
        // While open, a second Open is ignored and its text is dropped; the first text stays
        // shown.
        if (isOpen)
            return;

        textEffect.SetText(text, false);
        animator.SetTrigger(openId);
        isOpen = true;
    }

    public void Close()
    {
        if (!isOpen)
        {
            return;
        }

        animator.SetTrigger(closeId);
        isOpen = false;
    }
}
