/*
 * A boss enemy that reuses the Uni damage logic but never respawns or randomizes itself. It plays
 * its own death and damaged animations and shakes on death. It is shown and hidden through an
 * anchor animator driven by PlayNode.
 */
using UnityEngine;

public class BossUni : Uni
{
    public Shaker shaker;
    public Animator uniAnimator, anchorAnimator;
    protected override void Start()
    {
        base.Start();
        uniType = Type.Boss;
    }

    /// <summary>
    /// Empty, so the base Start and Death never reposition, recolor or reset the boss's life.
    /// </summary>
    protected override void Replace(){}

    protected override void Death()
    {
        base.Death();
        uniAnimator.SetTrigger("Death");
        shaker.enabled = true;
    }

    public override void Damage(int damage)
    {
        Damage(damage, 1.0f, 0.5f, false);
    }

    public override void Damage(int damage, float scoreRate, float respawnTime, bool disableInvincible)
    {
        // The score rate is forced to 1, so the boss always awards full score no matter what the
        // caller passes.
        base.Damage(damage, 1f, respawnTime, disableInvincible);

        // The cast avoids integer division. Example: with life 50 and 26 hits, 24/50 = 0.48 is
        // below 0.5, so Damaged fires.
        if ((float)RemainLife / life < 0.5f)
        {
            uniAnimator.SetTrigger("Damaged");
        }
    }

    public void Appear()
    {
        gameObject.SetActive(true);
        anchorAnimator.SetTrigger("Appear");
    }

    public void Disappear()
    {
        anchorAnimator.SetTrigger("Disappear");
    }

    /// <summary>
    /// Disappear only starts the animation and leaves the object active; this method is what
    /// deactivates it.
    /// </summary>
    void OnDesappearAnimationEnd()
    {
        gameObject.SetActive(false);
    }
}
