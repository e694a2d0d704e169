/*
 * Fires bombs. Start loads the Bomb prefab, so Shoot depends on Start having run. Each Shoot
 * clones the prefab at the given transform and hands it the target, the owner, the owner's player
 * and the owner's damage.
 */
using UnityEngine;
public class BombWeapon : UnitWeapon
{
	private GameObject bullet;
	private void Start()
	{
		this.bullet = Resources.Load<GameObject>("Bomb");
	}
	public override void Shoot(Transform transform, Unit target)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.bullet, transform.position, transform.rotation);
		Bomb component = gameObject.GetComponent<Bomb>();
		component.Target = target;
		component.PlayerWhoShotThisBullet = base.UnitThatOwnsThisWeapon.GetPlayer();
		component.DamageAmount = base.UnitThatOwnsThisWeapon.GetComponent<UnitBattleComponent>().DamageValue;
		component.UnitWhoShotThisBomb = base.UnitThatOwnsThisWeapon;
		// The impulse follows the spawn rotation's forward; a bomb that hits nothing is removed
		// after ten seconds.
		gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 200f, ForceMode.Impulse);
		UnityEngine.Object.Destroy(gameObject, 10f);
	}
}
