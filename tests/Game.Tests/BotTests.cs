/*
 * Checks match bots and campaign enemies: spawning, target choice, pursuit and shooting, reload
 * timing, hit chance, death and respawn, and the enemy pool. Most tests join a match, move our own
 * player away, and place bots and players with the Bot and Player helpers so that only the pieces
 * under test interact. Time moves through the wait command or FrameLoop.Step. Random seeds fix the
 * rolls that decide hits and paths. The private hit-chance calculation is reached by reflection.
 */
using System.Linq;
using System.Reflection;
using DranoVel;
using UnityEngine;
using Xunit;

public class BotTests : MatchTest
{
	[Fact]
	public void SixBotsSpawnOnAlternatingTeamsWithTheMenusNamesAndARandomWeapon()
	{
		// With bots on, the spawner fills six slots, which are read after thirteen seconds.
		JoinMatch(bots: true);
		Networked_Spawner spawner = Networked_Spawner.Static;
		Do("wait 13");
		// Slots 0 to 2 go to team 1 and slots 3 to 5 to team 2.
		Assert.Equal(new[] { 1, 1, 1, 2, 2, 2 }, Enumerable.Range(0, 6).Select(i => spawner.playersCurrent[i].GetComponent<PlayerNetworkInfo>().teamID));
		Assert.Contains(RoomController.Static.ourPlayer.gameObject, GameSettings.ourTeam == 1 ? RoomController.Static.teamAPlayersAll : RoomController.Static.teamBPlayersAll);
		for (int i = 0; i < 6; i++)
		{
			PlayerNetworkInfo info = spawner.playersCurrent[i].GetComponent<PlayerNetworkInfo>();
			Mob mob = info.GetComponent<Mob>();
			// Bot IDs are 500000 plus the slot. The first four names and every country come from
			// the rakipName and rakipUlke keys, and GetAIName maps each ID to the same name.
			Assert.Equal(500000 + i, info.playerID);
			if (i < 4) Assert.Equal(PlayerPrefs.GetString("rakipName" + i), info.playerName);
			Assert.Equal(PlayerPrefs.GetInt("rakipUlke" + i), info.countryID);
			Assert.Equal(RoomController.Static.GetAIName(info.playerID), info.playerName);
			// The weapon index picks both the active weapon object and the damage from
			// MatchScenes.BotWeaponDamage.
			Assert.Same(mob.weapons[info.weaponIndex], mob.selectedWeapon);
			Assert.True(mob.selectedWeapon.activeSelf);
			Assert.Equal(MatchScenes.BotWeaponDamage(info.weaponIndex), info.GetComponent<Enemy_Attack>().AttackDamage);
			bool friend = info.teamID == GameSettings.ourTeam;
			// For living bots, the name label shows only over teammates, and a teammate's label is
			// green.
			if (info.GetComponent<Enemy_Health>().enemyHealth > 0) Assert.Equal(friend, mob.nameLabelTransform.activeSelf);
			if (friend) Assert.Equal(Color.green, mob.nameLabel.color);
		}
		Assert.False(RoomController.Static.IsRespanwable());
	}

	[Fact]
	public void ABotDetectsAnEnemyPlayerPursuesItAndShootsItsHealthDown()
	{
		JoinMatch();
		PlayerAway();
		// A team 1 bot at the origin and a team 2 player 50 units ahead.
		Mob bot = Bot(1, 0, new Vector3(0, 0, 0));
		PlayerNetwork player = Player(2, new Vector3(0, 0, 50));
		Enemy_Master master = bot.GetComponent<Enemy_Master>();
		Random.InitState(3);
		Do("wait 1");
		// After one second the bot has taken the player as its target. Six more seconds bring it
		// within 30 units and facing the player within 20 degrees. Five more cost the player
		// health and the bot bullets.
		Assert.Same(player.transform, master.myTarget);
		Do("wait 6");
		Assert.InRange(Vector3.Distance(bot.transform.position, player.transform.position), 0f, 30f);
		Assert.True(Vector3.Angle(bot.transform.forward, player.transform.position - bot.transform.position) < 20f);
		Do("wait 5");
		Assert.True(player.lb_health < 1000f);
		Assert.True(bot.GetComponent<Enemy_Attack>().bulletClip < 30);
	}

	[Fact]
	public void ABotLeavesItsOwnTeamAlone()
	{
		JoinMatch();
		PlayerAway();
		Mob bot = Bot(1, 0, Vector3.zero);
		// Same team, ten units apart: after six seconds there is no target and the player still
		// has 1000 health.
		PlayerNetwork player = Player(1, new Vector3(0, 0, 10));
		Do("wait 6");
		Assert.Null(bot.GetComponent<Enemy_Master>().myTarget);
		Assert.Equal(1000f, player.lb_health);
	}

	[Fact]
	public void BotsOfOtherTeamsShootEachOtherThroughTheirHitBoxes()
	{
		JoinMatch();
		PlayerAway();
		// Two bots on opposite teams, 20 units apart. Either one dropping below 100 health shows
		// that shots land through the hit boxes.
		Mob a = Bot(1, 0, Vector3.zero), b = Bot(2, 3, new Vector3(0, 0, 20));
		Random.InitState(5);
		Do("wait 10");
		Assert.True(a.GetComponent<Enemy_Health>().enemyHealth < 100 || b.GetComponent<Enemy_Health>().enemyHealth < 100);
	}

	[Fact]
	public void AfterAClipOfThirtyShotsTheBotReloadsForTwoAndAHalfSeconds()
	{
		JoinMatch();
		PlayerAway();
		Mob bot = Bot(1, 0, Vector3.zero);
		PlayerNetwork target = Player(2, new Vector3(0, 0, 25));
		Enemy_Attack attack = bot.GetComponent<Enemy_Attack>();
		int lowest = 30;
		// Steps frame by frame, for at most 1800 steps, until the clip reaches 0. The target's
		// armour is reset to 1000 on every step so that it lasts while the clip empties.
		for (int i = 0; i < 30 * 60 && lowest > 0; i++) { target.armor = 1000; FrameLoop.Step(); lowest = System.Math.Min(lowest, attack.bulletClip); }
		Assert.Equal(0, attack.bulletClip);
		// Records the time the clip emptied. The reload must refill all 30 rounds between 2.45 and
		// 2.6 seconds later.
		float emptied = Time.time;
		while (attack.bulletClip == 0) FrameLoop.Step();
		Assert.Equal(30, attack.bulletClip);
		Assert.InRange(Time.time - emptied, 2.45f, 2.6f);
	}

	[Theory]
	[InlineData(3f, 0, 100)]
	[InlineData(30f, 10, 50)]
	[InlineData(70f, 15, 20)]
	[InlineData(150f, 15, 20)]
	public void TheChanceToHitFallsWithDistanceAndTheBotsIq(float distance, int iq, int chance)
	{
		JoinMatch();
		Enemy_Attack attack = Bot(1, 0, Vector3.zero).GetComponent<Enemy_Attack>();
		attack.iqSeviye = iq;
		// The method and field are private, hence the reflection. Worked cases: 3 units at IQ 0
		// gives 100, 30 units at IQ 10 gives 50, and 70 or 150 units at IQ 15 both give 20.
		typeof(Enemy_Attack).GetMethod("HitChanceHesapla", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(attack, new object[] { distance });
		Assert.Equal(chance, typeof(Enemy_Attack).GetField("hitChance", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(attack));
	}

	[Fact]
	public void ABotWithNoEnemyInSightWandersOffToFindOne()
	{
		JoinMatch();
		PlayerAway();
		// With no enemy near, the bot must move more than 5 units from its start within four
		// seconds.
		Mob bot = Bot(1, 0, new Vector3(7, 0, 7));
		Do("wait 4");
		Assert.True(Vector3.Distance(new Vector3(7, 0, 7), bot.transform.position) > 5f);
	}

	[Fact]
	public void AKilledBotIsCountedLosesItsHitBoxesAndRespawnsAtATeamPointWithProtection()
	{
		JoinMatch();
		PlayerAway();
		Mob bot = Bot(1, 0, new Vector3(7, 0, 7));
		Do("wait 3");
		Collider hitBox = bot.GetComponent<Enemy_Reset>().hitBox[0];
		Assert.True(hitBox.enabled);
		// 150 damage credited to bot 500003 kills bot 500000. Its health drops to 0 and its hit
		// boxes and attack are turned off, and one death and one kill are recorded under the two
		// IDs.
		hitBox.GetComponent<Enemy_TakeDamage>().ProcessDamageAI(150, 500003, 2, 1);
		Assert.Equal(0, bot.GetComponent<Enemy_Health>().enemyHealth);
		Assert.False(hitBox.enabled);
		Assert.False(bot.GetComponent<Enemy_Attack>().enabled);
		Assert.Equal(1, RoomController.Static.GetAIDeathCount(500000));
		Assert.Equal(1, RoomController.Static.GetAIKillCount(500003));
		Assert.Equal(1, bot.GetComponent<PlayerNetworkInfo>().deathCount);

		// 3.2 seconds later the bot is back at 100 health near a team A spawn point with its
		// attack on. Its hit boxes stay off until another 2.8 seconds have passed.
		Do("wait 3.2");
		Assert.Equal(100, bot.GetComponent<Enemy_Health>().enemyHealth);
		Assert.Contains(RoomController.Static.teamASpawnPoints, p => Vector3.Distance(p.position, bot.transform.position) < 1f); // (a step or two of wandering since)
		Assert.True(bot.GetComponent<Enemy_Attack>().enabled);
		Assert.False(hitBox.enabled);
		Do("wait 2.8");
		Assert.True(hitBox.enabled);
		Assert.True(bot.GetComponent<Enemy_Reset>().characterMesh.enabled);
	}

	[Fact]
	public void APooledEnemyWakesAtItsPointAndTheResetPutsAllAway()
	{
		StartSinglePlayer();
		Enemy_Pooling pool = Enemy_Pooling.Instance;
		// The reset runs first so that the pool starts empty. The two type-0 spawns then take the
		// first two skeletons and leave the third inactive.
		Do("click Enemy_Pooling.ResetEnemyPooling");
		pool.SpawnEnemy(new Vector3(5, 0, 5), 0);
		pool.SpawnEnemy(new Vector3(9, 0, 9), 0);
		Do("wait 0.5");
		Assert.True(pool.skeleton0[0].activeSelf && pool.skeleton0[1].activeSelf && !pool.skeleton0[2].activeSelf);
		Assert.True(pool.skeleton0[0].GetComponent<Enemy_Detection>().enabled);
		Assert.True(Vector3.Distance(new Vector3(9, 0, 9), pool.skeleton0[1].transform.position) < 1f);
		// A type-13 spawn fills a wolf. The reset then deactivates every skeleton and every wolf.
		pool.SpawnEnemy(new Vector3(5, 0, 5), 13);
		Do("click Enemy_Pooling.ResetEnemyPooling", "wait 0.5");
		Assert.True(pool.skeleton0.Concat(pool.wolf_0).All(e => !e.activeSelf));
	}

	[Fact]
	public void AKilledPooledEnemyGoesBackToThePool()
	{
		StartSinglePlayer();
		Enemy_Pooling.Instance.SpawnEnemy(new Vector3(5, 0, 5), 13);
		Do("wait 0.5");
		GameObject wolf = Enemy_Pooling.Instance.wolf_0[0];
		// 40 damage leaves the wolf at 60, so it started at 100. The next 60 kills it, and within
		// 3.5 seconds it is deactivated back into the pool.
		wolf.GetComponent<Enemy_Reset>().hitBox[0].GetComponent<Enemy_TakeDamage>().ProcessDamageAI(40, 1, 1, 0);
		Assert.Equal(60, wolf.GetComponent<Enemy_Health>().enemyHealth);
		wolf.GetComponent<Enemy_Reset>().hitBox[0].GetComponent<Enemy_TakeDamage>().ProcessDamageAI(60, 1, 1, 0);
		Do("wait 3.5");
		Assert.False(wolf.activeSelf);
	}

	[Fact]
	public void TheMonsterOfTheCampaignMapChasesThePlayerItSees()
	{
		// A checkpoint's box between its eyes and the player hides the player; the seed keeps it clear.
		Random.InitState(1);
		StartSinglePlayer();
		UntilSpawned();
		Monster monster = Live<Monster>();
		PlayerAway();
		Do("wait 2");
		// The monster stands at height 0. With the player placed 12 units off, it runs at speed 6,
		// growls and closes to within 3 units.
		Assert.Equal(0f, monster.transform.position.y);
		Rc.ourPlayer.transform.position = monster.transform.position + new Vector3(0, 0, 12);
		Do("walk Monster", "wait 2");
		Assert.Equal(6f, monster.GetComponent<UnityEngine.AI.NavMeshAgent>().speed);
		Assert.True(monster.growl.isPlaying);
		Assert.True(Vector3.Distance(monster.transform.position, Rc.ourPlayer.transform.position) < 3f);

		// Behind a wall, out of its sight: it searches where it last saw the player.
		Vector3 lastSeen = monster.transform.position;
		// A wall 20 wide is placed 5 units behind the last-seen spot, between the monster and the
		// player 20 units back. After 1.5 seconds the monster must still be within 2 units of that
		// spot.
		Rc.ourPlayer.transform.position = lastSeen + new Vector3(0, 0, -20);
		BoxCollider wall = new GameObject("Wall").AddComponent<BoxCollider>();
		wall.size = new Vector3(20, 10, 1);
		wall.transform.position = lastSeen + new Vector3(0, 0, -5);
		Do("wait 1.5");
		Assert.True(Vector3.Distance(monster.transform.position, lastSeen) < 2f);
	}

	[Fact]
	public void AnEnemyBulletHurtsThePlayerItReaches()
	{
		JoinMatch();
		PlayerNetwork player = Player(2, new Vector3(0, 0, 10));
		// A trigger bullet of radius 0.1 moved onto the player takes 50 health, from 1000 to 950,
		// and deactivates itself.
		SphereCollider bullet = new GameObject("bullet").AddComponent<SphereCollider>();
		bullet.isTrigger = true;
		bullet.radius = 0.1f;
		bullet.gameObject.AddComponent<BulletScript>();
		Do("wait 0.1");
		bullet.transform.position = player.transform.position;
		Do("wait 0.1");
		Assert.Equal(950f, player.lb_health);
		Assert.False(bullet.gameObject.activeSelf);
	}
}
