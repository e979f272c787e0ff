/*
 * An enemy with a hit counter, a score value and a type. Damage counts hits after a short grace
 * period. On the killing hit it plays the erase animation, stops the enemy, and after respawnTime
 * either scores it and plays the death effect or quietly respawns it. Replace respawns it near the
 * right edge of the face camera's view as a randomly chosen type with its own life, score, speed
 * and color.
 */
using System;
using UnityEngine;

public class Uni : MonoBehaviour
{
	public GameObject killParticlePrefab;
	public AudioClip killSe;
	public int life = 50;
	private Animator animator;
	private int hitCount = 0;
	public float score = 1.0f;

	public float attackPower = 0.1f;
	private float lifeTime = 0.0f;
	/// <summary>
	/// Shared by all enemies: the grace period after each spawn during which hits are ignored.
	/// </summary>
	private static float invincibleTime = 0.1f;

	public enum Type {
		Pink,
		Blue,
		Yellow,
		Boss
	}

	protected Type uniType;
	public Type UniType
	{
		get
		{
			return uniType;
		}
	}

	public int RemainLife
	{
		get
		{
			// Can go negative. An instant kill sets hitCount to int.MaxValue, so life 50 gives 50
			// - 2147483647.
			return life - hitCount;
		}
	}

	protected virtual void Start()
	{
		animator = GetComponentInChildren<Animator>();

		Replace();
	}

	void Update()
	{
		lifeTime += Time.deltaTime;
	}

	public virtual void Damage(int damage)
	{
		Damage(damage, 1.0f, 0.5f, false);	
	}

	public virtual void Damage(int damage, float scoreRate, float respawnTime, bool disableInvincible)
	{
		// Hits in the first 0.1 s after a spawn are ignored unless the caller disables this.
		if (lifeTime <= invincibleTime && !disableInvincible)
		{
			return;
		}

		// An enemy that is already dead takes no more hits, so it cannot be scored twice.
		if (hitCount >= life)
		{
			return;
		}
		// int.MaxValue means an instant kill, and is set directly because adding it to hitCount
		// would overflow.
		if (damage == int.MaxValue)
		{
			hitCount = int.MaxValue;
		}
		else
		{
			hitCount += damage;
		}

		if (hitCount >= life)
		{
			animator.SetTrigger("Elase");
			if (killSe != null)
			{
				AudioSource.PlayClipAtPoint(killSe, transform.position);
			}

			// Turning off the collider and stopping the body keep the dying enemy from being hit
			// again or drifting.
			collider.enabled = false;
			if (!rigidbody.isKinematic)
			{
				rigidbody.velocity = Vector3.zero;
			}

			// A score rate of zero respawns the enemy without score, stats or the kill particle.
			if (scoreRate != 0)
			{
				gameObject.AddComponent<PausableInvoker>().Invoke(Death, respawnTime);
				GameLevel.sharedGameLevel().DefeatEnemy(transform.position, score * scoreRate);
				// The boss type falls through here and is not counted.
				switch (uniType)
				{
					case Type.Pink:
						TempGameStats.SharedInstance.IncrementBustPink();
						break;
					case Type.Blue:
						TempGameStats.SharedInstance.IncrementBustBlue();
						break;
					case Type.Yellow:
						TempGameStats.SharedInstance.IncrementBustYellow();
						break;
				}
			}
			else
			{
				gameObject.AddComponent<PausableInvoker>().Invoke(Replace, respawnTime);
			}

		}
	}

	public float GetAttackPower()
	{
		return attackPower;
	}

	public float GetRemainLife()
	{
		return life - hitCount;
	}

	protected virtual void Death()
	{
		if (killParticlePrefab != null)
		{
			var obj = Instantiate(killParticlePrefab) as GameObject;
			obj.transform.parent = transform.parent;
			obj.transform.position = new Vector3(transform.position.x, transform.position.y, Constants.EffectZ);
			// Turns the particle so that its up direction points along negative X.
			obj.transform.rotation = Quaternion.FromToRotation(obj.transform.up, new Vector3(-1, 0, 0));
		}
		Replace();
	}

	protected virtual void Replace()
	{
		var cam = Globals.sharedInstance.faceCamera;
		collider.enabled = true;
		animator.SetTrigger("Reset");

		// The spawn point is at 90 to 95% of the viewport's width and 10 to 90% of its height,
		// then set to the standard depth.
		var point = CameraUtil.ViewportToWorldPosition(cam, new Vector2(UnityEngine.Random.value * 0.05f + 0.9f, UnityEngine.Random.value * 0.8f + 0.1f));


		transform.position = new Vector3(point.x, point.y, Constants.StandardZ);
		transform.LookAt(cam.gameObject.transform.position);
		// Clears hits and restarts the grace period for the new spawn.
		hitCount = 0;
		lifeTime = 0;

		var rand = UnityEngine.Random.value;
		Color col;
		// Pink about 60% of the time, Blue 35% and Yellow 5%. Example: rand 0.7 gives Blue, with
		// score 1 and life 5.
		if (rand <= 0.6)
		{
			uniType = Type.Pink;
			col = Color.white;
			score = 5;
			life = 5;
			// The leftward push is added to any velocity the body still has; each type has its own
			// speed.
			rigidbody.AddForce(new Vector3(-0.2f, 0, 0), ForceMode.VelocityChange);
		}
		else if (rand <= 0.95)
		{
			uniType = Type.Blue;
			col = Color.cyan;
			score = 1;
			life = 5;
			rigidbody.AddForce(new Vector3(-0.7f, 0, 0), ForceMode.VelocityChange);
		}
		else
		{
			uniType = Type.Yellow;
			col = Color.yellow;
			score = 20;
			life = 50;
			rigidbody.AddForce(new Vector3(-0.12f, 0, 0), ForceMode.VelocityChange);
		}

		// The color is set through a property block, so the shared material is not changed.
		var block = new MaterialPropertyBlock();
		var renderer = GetComponentInChildren<Renderer>();
		renderer.GetPropertyBlock(block);
		block.SetColor("_Color", col);
		renderer.SetPropertyBlock(block);
	}
}
