/*
 * Keeps a static list of every started FaceController, so static calls can fan out damage
 * reactions, bomb counts and visibility to all of them. Each instance plays the Damage or Bomb
 * animator trigger and restarts its damage particles. It shows one, two or three bomb objects to
 * match the remaining count. Instances join the list in Start and leave it in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class FaceController : MonoBehaviour 
{
    static List<FaceController> controllers = new List<FaceController>();
    public Animator sdUnityChanAnimator;

    int damageId;
    int bombId;

    public GameObject bomb1;
    public GameObject bomb2;
    public GameObject bomb3;
    public ParticleSystem damageParticle;
    int bombNum;
    
    void Start() 
    {
        controllers.Add(this);
        damageId = Animator.StringToHash("Damage");
        bombId = Animator.StringToHash("Bomb");
    }

    void OnDestroy()
    {
        controllers.Remove(this);
    }

    public void OnDamage()
    {
        sdUnityChanAnimator.SetTrigger(damageId);
        // Stopping first makes Play restart the particles even if a previous burst is still
        // running.
        damageParticle.Stop();
        damageParticle.Play();
    }

    void SetBombNum(int bombNum)
    {
        // A drop in the count plays the Bomb animation, e.g. going from 3 to 2 triggers it and
        // hides bomb3; the first call compares against 0 and cannot trigger it.
        if(this.bombNum > bombNum)
        {
            OnBomb();
        }
        this.bombNum = bombNum;
        bomb3.SetActive(3 <= bombNum);
        bomb2.SetActive(2 <= bombNum);
        bomb1.SetActive(1 <= bombNum);
    }

    void OnBomb()
    {
        sdUnityChanAnimator.SetTrigger(bombId);
    }

    public static void Damage()
    {
        foreach (FaceController controller in controllers)
        {
            controller.OnDamage();
        }
    }
    public static void SetBombNumToControllers(int remainNum)
    {
        foreach (FaceController controller in controllers)
        {
            controller.SetBombNum(remainNum);
        }
    }

    public static Vector3[] GetUnitychanPos()
    {
        List<Vector3> poss =new List<Vector3>();
        foreach (FaceController controller in controllers)
        {
            poss.Add( controller.sdUnityChanAnimator.transform.position);
        }
        return poss.ToArray();
    }

    public static void ShowUnitychan()
    {
        foreach (FaceController controller in controllers)
        {
            controller.sdUnityChanAnimator.gameObject.SetActive(true);
        }
    }

    public static void HideUnitychan()
    {
        foreach (FaceController controller in controllers)
        {
            controller.sdUnityChanAnimator.gameObject.SetActive(false);
        }
    }
}
