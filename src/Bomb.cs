/*
 * A fired projectile that hurts only its assigned target. On any trigger contact it ignores
 * non-units, its own shooter and anything other than Target. On a match it applies damage, spawns
 * a one-second explosion, destroys itself and raises a hurt event.
 */
using UnityEngine;
public class Bomb : MonoBehaviour
{
	public Player PlayerWhoShotThisBullet
	{
		get;
		set;
	}
	public float DamageAmount
	{
		get;
		set;
	}
	public Unit UnitWhoShotThisBomb
	{
		get;
		set;
	}
	public Unit Target
	{
		get;
		set;
	}
	private void Start()
	{
		base.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.1f);
	}
	private void OnTriggerEnter(Collider col)
	{
		Unit component = col.gameObject.GetComponent<Unit>();
		if (component == null)
		{
			return;
		}
		if (component == this.UnitWhoShotThisBomb)
		{
			return;
		}
		if (this.Target == null)
		{
			return;
		}
		if (component != this.Target)
		{
			return;
		}
		component.Stats.Damage(this.DamageAmount);
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("Explosion"), col.transform.position, Quaternion.identity);
		gameObject.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.1f);
		UnityEngine.Object.Destroy(gameObject, 1f);
		UnityEngine.Object.Destroy(base.gameObject);
		// Destroy takes effect only at frame end, so this notification still runs after the calls
		// above.
		component.NotifyObservers(new UnitHurtEvent(component, this.UnitWhoShotThisBomb));
	}
}
