// The map scenes (build index 2 and up) and the prefabs the game instantiates.
using System.Linq;
using DranoVel;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds a map scene and registers the prefabs the game instantiates during a match.
/// RegisterPrefabs passes each builder through Prefab, which wraps it so that Placeholders.Fill
/// runs over every object in the built hierarchy, including inactive ones. Build creates particles,
/// then GameManager with the HUD and the bot spawner, then both teams' spawn points, and adds the
/// campaign layout for the "Single0" and "Tutor" maps. Enemy builds both the networked soldier
/// prefabs and the pooled campaign enemies, and its networked and ranged flags decide which parts
/// each one gets.
/// </summary>
public static class MatchScenes
{
	/// <summary>
	/// Spawn points per team: RoomController's teamASpawnPoints and teamBSpawnPoints arrays are
	/// sized by this, and Points creates this many on each side.
	/// </summary>
	public const int SpawnPoints = 4;

	public static void RegisterPrefabs()
	{
		// The spawn point arrays are allocated with SpawnPoints empty slots, and this builder
		// leaves them unfilled.
		Prefab("_RoomController", () =>
		{
			GameObject go = Go("_RoomController", null);
			go.AddComponent<PhotonView>();
			go.AddComponent<MultiplayerChat>();
			go.AddComponent<BuyMenu>();
			RoomController rc = go.AddComponent<RoomController>();
			rc.teamASpawnPoints = new Transform[SpawnPoints];
			rc.teamBSpawnPoints = new Transform[SpawnPoints];
			return rc.gameObject;
		});
		Prefab("Player", PlayerBody);
		// Soldier's argument is the team ID: 1 builds SoldierA and 2 builds SoldierB, and the
		// value is also written to PlayerNetworkInfo.teamID.
		Prefab("SoldierA", () => Soldier(1));
		Prefab("SoldierB", () => Soldier(2));
		Prefab("Physics Box", () =>
		{
			GameObject box = Go("Physics Box", null);
			box.AddComponent<BoxCollider>();
			box.AddComponent<Rigidbody>();
			return box;
		});
	}

	// A prefab asset under its Resources name, with the placeholders its fields leave unset.
	static void Prefab(string name, System.Func<GameObject> build)
	{
		// Register receives a function rather than a built object, so building and filling happen
		// only when that function runs.
		Resources.Register(name, () =>
		{
			GameObject go = build();
			// Passing true to GetComponentsInChildren includes inactive children, so the disabled
			// guns, bot weapons and name labels also reach Placeholders.Fill.
			Placeholders.Fill(go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject));
			return go;
		});
	}

	/// <summary>The player's body: a hit box tagged "Body" that rays hit (named "Player", as the
	/// monster's sight looks for), a root collider on the "Ignore Raycast" layer that pickups,
	/// bullets and the monster's eyes touch, the camera the guns fire along, and all 21 guns of
	/// the armory (5 secondaries, 16 primaries), the equipped ones taken in hand.</summary>
	static GameObject PlayerBody()
	{
		GameObject go = Go("Player", null);
		go.tag = "Player";
		go.layer = 2; // "Ignore Raycast"
		go.AddComponent<PhotonView>();
		go.AddComponent<PlayerNetworkInfo>();
		go.AddComponent<FPSController>();
		PlayerWeapons weapons = go.AddComponent<PlayerWeapons>();
		go.AddComponent<PlayerNetwork>();
		go.AddComponent<SphereCollider>();
		go.AddComponent<PlayerForAI>();
		// The box is 0.8 × 2 × 0.8 with its centre at y 1, so it spans from the feet at y 0 to y
		// 2, and the camera at y 1.6 sits inside it.
		BoxCollider body = Add<BoxCollider>("Player", go.transform);
		body.tag = "Body";
		body.size = new Vector3(0.8f, 2f, 0.8f);
		body.center = new Vector3(0, 1f, 0);
		body.gameObject.AddComponent<HitBox>();
		Camera camera = Add<Camera>("Camera", go.transform);
		camera.tag = "MainCamera";
		camera.transform.localPosition = new Vector3(0, 1.6f, 0);
		// Creates one inactive WeaponScript per name in MenuScene.GunNames under the camera, with
		// weaponIndex and gunID both equal to the index and firePoint set to the camera transform.
		WeaponSet[] guns = Enumerable.Range(0, MenuScene.GunNames.Length).Select(i =>
		{
			WeaponScript gun = Add<WeaponScript>(MenuScene.GunNames[i], camera.transform, false);
			gun.weaponIndex = i;
			gun.firePoint = camera.transform;
			gun.wSettings = new WeaponSettings { gunID = i };
			return new WeaponSet { firstPersonWeapon = gun };
		}).ToArray();
		// Indexes 0 to 4 (Glock to Five-Seven) become secondaries and 5 to 20 become primaries,
		// the same 5 / weapons - 5 split the HUD and armory use.
		weapons.secondaryWeapons = guns.Take(5).ToArray();
		weapons.primaryWeapons = guns.Skip(5).ToArray();
		return go;
	}

	/// <summary>
	/// Soldiers carry this many weapons. Weapon i deals BotWeaponDamage(i), so damage runs 20, 25,
	/// … up to 20 + 5 × 9 = 65 for Weapon9.
	/// </summary>
	public const int BotWeapons = 10;
	public static int BotWeaponDamage(int i) { return 20 + 5 * i; }

	/// <summary>An enemy body: the AI parts that Enemy_Master ties together, a hit box and three
	/// looks. Networked bots (the match's soldiers) shoot by ray; pooled enemies fight up close, or
	/// (archers) shoot their bullet from a few metres.</summary>
	static GameObject Enemy(string name, bool networked, bool ranged)
	{
		GameObject go = Go(name, null);
		if (networked) go.AddComponent<PhotonView>();
		go.AddComponent<Enemy_Master>().networked = networked;
		if (networked) go.AddComponent<PlayerNetworkInfo>();
		go.AddComponent<NavMeshAgent>().speed = 4f;
		go.AddComponent<Animator>();
		Go("Spine", go.transform).transform.localPosition = new Vector3(0, 1.2f, 0);
		go.AddComponent<Enemy_Sounds>()._audioSource = go.AddComponent<AudioSource>();
		go.AddComponent<Enemy_Health>();
		Enemy_Attack attack = go.AddComponent<Enemy_Attack>();
		attack.rangerClass = ranged;
		// Ranged enemies reach 30 m and melee enemies 2.5 m. Pooled archers override this to 8 m
		// in the block below.
		attack.attackRegularRange = ranged ? 30f : 2.5f;
		attack.bulletEmitter = Go("BulletEmitter", go.transform).transform;
		attack.bulletEmitter.localPosition = new Vector3(0, 1.5f, 0.8f);
		// Only pooled archers get the inactive trigger sphere, carrying BulletScript and a
		// Rigidbody, as their bullet. Networked soldiers get no bullet object and keep the 30 m
		// range.
		if (ranged && !networked)
		{
			SphereCollider bullet = Add<SphereCollider>("Bullet", go.transform, false);
			bullet.isTrigger = true;
			bullet.radius = 1f;
			bullet.gameObject.AddComponent<BulletScript>();
			attack.bullet = bullet.gameObject;
			attack.bulletRigidBody = bullet.gameObject.AddComponent<Rigidbody>();
			attack.bulletForwardForce = 75f;
			attack.attackRegularRange = 8f;
		}
		Enemy_Reset reset = go.AddComponent<Enemy_Reset>();
		BoxCollider body = Add<BoxCollider>("HitBox", go.transform);
		body.size = new Vector3(0.8f, 2f, 0.8f);
		body.center = new Vector3(0, 1f, 0);
		body.tag = "HitBox";
		body.gameObject.AddComponent<Enemy_TakeDamage>().shouldRemoveCollider = true;
		reset.hitBox = new Collider[] { body };
		reset.characterMeshesGO = Enumerable.Range(0, 3).Select(i => Add<SkinnedMeshRenderer>("Look" + i, go.transform).gameObject).ToArray();
		// These five AI behaviours start disabled, while Enemy_Dismemberment, added after them, is
		// left enabled.
		go.AddComponent<Enemy_Detection>().enabled = false;
		go.AddComponent<Enemy_NavPursue>().enabled = false;
		go.AddComponent<Enemy_NavWander>().enabled = false;
		go.AddComponent<Enemy_DestinationReached>().enabled = false;
		go.AddComponent<Enemy_NavPause>().enabled = false;
		go.AddComponent<Enemy_Dismemberment>();
		return go;
	}

	static GameObject Soldier(int team)
	{
		// Soldier always passes networked and ranged as true, so each soldier gets a PhotonView
		// and PlayerNetworkInfo but no bullet object.
		GameObject go = Enemy(team == 1 ? "SoldierA" : "SoldierB", true, true);
		go.GetComponent<PlayerNetworkInfo>().teamID = team;
		Mob mob = go.AddComponent<Mob>();
		// The weapons are inactive children Weapon0 to Weapon9, each with its own Muzzle renderer,
		// a 30-round clip and a 0.5 attack rate. mob.weapons keeps their GameObjects, not the
		// Enemy_Weapon components.
		mob.weapons = Enumerable.Range(0, BotWeapons).Select(i =>
		{
			Enemy_Weapon w = Add<Enemy_Weapon>("Weapon" + i, go.transform, false);
			w.damage = BotWeaponDamage(i);
			w.bulletClip = 30;
			w.attackRate = 0.5f;
			w.muzzleFlash = Add<MeshRenderer>("Muzzle", w.transform);
			return w.gameObject;
		}).ToArray();
		// The name label object starts inactive, and the flag renderer hangs under it, so both
		// stay hidden until the label object is activated.
		mob.nameLabelTransform = Go("NameLabel", go.transform, false);
		mob.nameLabel = mob.nameLabelTransform.AddComponent<Text>();
		mob.playerFlagMeshRenderer = Add<MeshRenderer>("Flag", mob.nameLabelTransform.transform);
		mob.dostFlagMaterial = Table(6, i => new Material());
		// Fourteen textures, the same count as HudScene.Countries and the menu's
		// dostRakipUlkeIsimleri sets.
		mob.bayrakTextures = Table(14, i => (Texture)new Texture2D());
		return go;
	}

	public static void Build(string map)
	{
		// Particles and SpawnManager sit at the scene root, while the HUD and the bot Spawner sit
		// under GameManager.
		ParticleManager particles = Add<ParticleManager>("Particles", null);
		particles.bloodParticles = Many<ParticleSystem>("blood", 5, particles.transform);
		particles.concreteParticles = Many<ParticleSystem>("concrete", 5, particles.transform);
		Transform gameManager = Go("GameManager", null).transform;
		HudScene.Build(gameManager);
		Go("Spawner", Go("BotSystem", gameManager).transform).AddComponent<PhotonView>().gameObject.AddComponent<Spawner>();
		// Only "Single0" and "Tutor" get the campaign layout, and of the two only "Single0" gets
		// the roaming monster.
		if (map == "Single0" || map == "Tutor") Campaign(map == "Single0");
		SpawnManager spawns = Add<SpawnManager>("SpawnManager", null);
		spawns.WelcomeCamera = Go("WelcomeCamera", spawns.transform).transform;
		spawns.WelcomeCamera.position = new Vector3(0, 10, -20);
		spawns.Ladders = Go("Ladders", spawns.transform).transform;
		// Team A's points start at x = -30 and team B's at x = 30, and Points spaces them along z.
		spawns.SpawnPointsA = Points("SpawnA", new Vector3(-30, 0, 0), spawns.transform);
		spawns.SpawnPointsB = Points("SpawnB", new Vector3(30, 0, 0), spawns.transform);
	}

	/// <summary>
	/// Each campaign enemy kind (skeleton, wolf, archer) gets this many inactive instances in the
	/// pool, 9 in all.
	/// </summary>
	public const int PoolSize = 3;

	/// <summary>
	/// Distance along +z between checkpoints: checkpoint i stands at z = 40 × i (0, 40, 80), and
	/// the end point stands at 120.
	/// </summary>
	public const int CheckpointGap = 40;

	/// <summary>The campaign (and tutorial) map, along +z: checkpoints 0-2 (0 the start, spinning
	/// flags) each with a spawner of the level's waves ahead of it, the end point (a scrolling
	/// texture) after the last, the pooled enemies waiting inactive, the pickups they drop, a gun
	/// on the floor by the start; in the campaign a monster roams.</summary>
	static void Campaign(bool roamer)
	{
		Add<SingleplayerModeScript>("SingleplayerMode", null);
		Enemy_Pooling pool = Add<Enemy_Pooling>("EnemyPool", null);
		pool.skeleton0 = Enumerable.Range(0, PoolSize).Select(i => Pooled("Skeleton" + i, pool.transform)).ToArray();
		pool.wolf_0 = Enumerable.Range(0, PoolSize).Select(i => Pooled("Wolf" + i, pool.transform)).ToArray();
		pool.skeletonArcher0 = Enumerable.Range(0, PoolSize).Select(i => Pooled("Archer" + i, pool.transform, true)).ToArray();

		CheckpointManager checkpoints = Add<CheckpointManager>("Checkpoints", null);
		MonsterSpawnerManager spawners = Add<MonsterSpawnerManager>("MonsterSpawners", null);
		// One enemyNumbers entry per spawner (0, 13, 3), indexed like spawners and checkpoints.
		spawners.enemyNumbers = new[] { 0, 13, 3 };
		checkpoints.checkpoints = new Transform[3];
		spawners.spawners = new GameObject[3];
		// The loop runs four times while the arrays hold three entries. For i = 3 it builds the
		// end point, sets endGamePoint and breaks before any array write, so the end point gets no
		// checkpointID and no spawner.
		for (int i = 0; i <= 3; i++)
		{
			Checkpoint point = Trigger<Checkpoint>(i < 3 ? "Checkpoint" + i : "EndPoint", null, new Vector3(0, 0, i * CheckpointGap));
			Go("Flag", point.transform).AddComponent<ParticleFX03.Rotating>().rotationSpeed = new Vector3(0, 90, 0);
			if (i == 3)
			{
				point.endGamePoint = true;
				point.gameObject.AddComponent<TextureOffset>()._material = new Material();
				break;
			}
			point.checkpointID = i;
			checkpoints.checkpoints[i] = point.transform;
			spawners.spawners[i] = Go("Spawner" + i, spawners.transform, false);
			// Each spawner starts inactive 25 m past its checkpoint, for example at z 65 for
			// checkpoint 1, with Left and Right points 6 m to either side.
			spawners.spawners[i].transform.position = new Vector3(0, 0, i * CheckpointGap + 25);
			Go("Left", spawners.spawners[i].transform).transform.localPosition = new Vector3(-6, 0, 0);
			Go("Right", spawners.spawners[i].transform).transform.localPosition = new Vector3(6, 0, 0);
		}

		ProbsPoolManager drops = Add<ProbsPoolManager>("Probs", null);
		// Two boxes of each kind. Health boxes get count 250, armor 50 and money 100, while ammo
		// boxes leave count unset.
		drops.healtBoxs = Table(2, i => Pickup("HealthBox" + i, drops.transform, p => { p.health = true; p.count = 250; }));
		drops.armorBoxs = Table(2, i => Pickup("ArmorBox" + i, drops.transform, p => { p.armor = true; p.count = 50; }));
		drops.ammoBoxs = Table(2, i => Pickup("AmmoBox" + i, drops.transform, p => p.ammo = true));
		drops.moneyBoxs = Table(2, i => Pickup("MoneyBox" + i, drops.transform, p => { p.money = true; p.count = 100; }));
		drops.moneyBags = Pickup("MoneyBag", drops.transform, p => p.moneyBagVideo = true);
		drops.healthKit = Pickup("HealthKit", drops.transform, p => p.healthKitVideo = true);
		// A gun lying near the start at (4, 0, 5). gunID 12 is AK47 in MenuScene.GunNames, the
		// same index PlayerBody gives that gun.
		Trigger<WeaponOnTheFloor>("FloorGun", null, new Vector3(4, 0, 5)).gunID = 12;
		// The tutorial map stops here, without the monster.
		if (!roamer) return;

		GameObject beast = Go("Monster", null);
		// The monster starts at z 60, between checkpoint 1 (z 40) and checkpoint 2 (z 80).
		beast.transform.position = new Vector3(0, 0, 60);
		beast.AddComponent<NavMeshAgent>();
		beast.AddComponent<AudioSource>();
		beast.AddComponent<Animator>();
		Monster monster = beast.AddComponent<Monster>();
		SphereCollider eyes = Add<SphereCollider>("eyes", beast.transform);
		eyes.isTrigger = true;
		eyes.radius = 8f;
		eyes.transform.localPosition = new Vector3(0, 1.5f, 0);
		monster.eyes = eyes.transform;
		monster.growl = Add<AudioSource>("growl", beast.transform);
		monster.regularSpeed = 2f; monster.runSpeed = 6f; monster.maxNavDistance = 10f;
		monster.regularAnimSpeed = 1f; monster.runAnimSpeed = 1.6f;
	}

	// An object on the map whose trigger the player walks into.
	static T Trigger<T>(string name, Transform parent, Vector3 at) where T : Component
	{
		// Trigger boxes are 6 m wide across x, 4 m high and 2 m deep along z. The world position
		// is set after parenting, so with a null parent `at` is the final position.
		BoxCollider box = Add<BoxCollider>(name, parent);
		box.isTrigger = true;
		box.size = new Vector3(6, 4, 2);
		box.transform.position = at;
		return box.gameObject.AddComponent<T>();
	}

	// A pickup waiting inactive for ProbsPoolManager to drop it.
	static GameObject Pickup(string name, Transform parent, System.Action<CollectAmmo> kind)
	{
		CollectAmmo pickup = Trigger<CollectAmmo>(name, parent, Vector3.zero);
		pickup.parent = pickup.gameObject;
		kind(pickup);
		// The pickup is deactivated only after kind has set its fields, so each pickup waits
		// inactive and already configured.
		pickup.gameObject.SetActive(false);
		return pickup.gameObject;
	}

	static GameObject Pooled(string name, Transform parent, bool ranged = false)
	{
		// Pooled enemies are never networked. Each is moved under the pool object with its local
		// transform kept, then deactivated.
		GameObject enemy = Enemy(name, false, ranged);
		enemy.transform.SetParent(parent, false);
		enemy.SetActive(false);
		return enemy;
	}

	static Transform[] Points(string name, Vector3 around, Transform parent)
	{
		Transform[] points = new Transform[SpawnPoints];
		for (int i = 0; i < SpawnPoints; i++)
		{
			points[i] = Go(name + i, parent).transform;
			// For SpawnA, point i lands at (-30, 0, 5i), so points 0 to 3 line up at z 0, 5, 10
			// and 15.
			points[i].position = around + new Vector3(0, 0, 5 * i);
		}
		return points;
	}
}
