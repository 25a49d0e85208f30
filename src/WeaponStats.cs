/// <summary>
/// One gun's (or the armour's) shop data: base stats, the level needed to buy it, and per
/// upgrade level its damage gain, cost and chance.
/// </summary>
[System.Serializable]
public class WeaponStats {

	public string name;
	public int level;
	public int rentCount;
	public float damage;
	public float moveSpeed;
	public float fireRate;
	public float reloadTime;
	public int capacity;
	public int maxCapacity;
	public float[] upgradeDamage;
	public int[] upgradeCost;
	public int[] upgradeChance;

	public bool vampireHitSkill;
	public bool healthRegenerationSkill;
	public bool criticalStrikeChanceSkill;
	public bool criticalBulletSkill;
	public bool armorHitSkill;
	public bool armorRegenenerationSkill;
	public bool zoomSkill;
	public bool headHunterSkill;
	public bool speedMoveSkill;
	public bool chargeShotSkill;
	public bool extraHeathKitSkill;
}
