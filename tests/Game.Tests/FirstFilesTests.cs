/*
 * Builds small objects by hand on EngineTest's clean engine and steps FrameLoop directly, with no
 * scene loaded. Covers the guarded PlayerPrefs wrapper, the particle pools, the monster's sight
 * and chase, and forced rotation.
 */
using ParticleFX03;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class FirstFilesTests : EngineTest
{
	[Fact]
	public void SecurePrefsRefuseATamperedIntAndKeepStringsAndFloats()
	{
		ObnoZoPlayerPrefs00.SetInt("TotalCoin", 100);
		ObnoZoPlayerPrefs00.SetInt("TotalCoin", 150);
		Assert.Equal(150, ObnoZoPlayerPrefs00.GetInt("TotalCoin"));

		// Writing the raw key bypasses the shadow key, so the next guarded write is refused. The
		// raw value stays 999999, and the shadow key stays at 450 rather than following 200.
		PlayerPrefs.SetInt("TotalCoin", 999999);            // edited behind the shadow key's back
		ObnoZoPlayerPrefs00.SetInt("TotalCoin", 200);
		Assert.Equal(999999, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(450, PlayerPrefs.GetInt("TotalCoinhaz"));

		ObnoZoPlayerPrefs00.SetString("PlayerName", "Ayse");
		Assert.Equal("Ayse", ObnoZoPlayerPrefs00.GetString("PlayerName"));
		Assert.Equal("x", ObnoZoPlayerPrefs00.GetString("Missing", "x"));

		ObnoZoPlayerPrefs00.SetFloat("Sensitivity", 1.5f);
		Assert.Equal(1.5f, ObnoZoPlayerPrefs00.GetFloat("Sensitivity"));
	}

	[Fact]
	public void ParticlePoolsReuseTheOldestSystemAndBloodIsPlaced()
	{
		ParticleManager pm = Make<ParticleManager>("Particles");
		// Two concrete systems serve three calls, so the third reuses system 0. System 0 ends at
		// x=3 while system 1 keeps x=2.
		pm.concreteParticles = new[] { Make<ParticleSystem>("c0"), Make<ParticleSystem>("c1") };
		pm.bloodParticles = new[] { Make<ParticleSystem>("b0") };
		Assert.Same(pm, ParticleManager.Static);

		pm.ConcreteParticle(new Vector3(1, 0, 0), Vector3.forward);
		pm.ConcreteParticle(new Vector3(2, 0, 0), Vector3.forward);
		pm.ConcreteParticle(new Vector3(3, 0, 0), Vector3.forward);
		Assert.Equal(new Vector3(3, 0, 0), pm.concreteParticles[0].transform.position);
		Assert.Equal(new Vector3(2, 0, 0), pm.concreteParticles[1].transform.position);

		// The blood system is moved to the hit point, turned to face the given direction and
		// played.
		pm.BloodParticle(new Vector3(0, 2, 5), Vector3.right);
		ParticleSystem blood = pm.bloodParticles[0];
		Assert.True(blood.isPlaying);
		Assert.Equal(new Vector3(0, 2, 5), blood.transform.position);
		Assert.True(Vector3.Distance(Vector3.right, blood.transform.forward) < 1e-3f);
	}

	/// <summary>
	/// All parts are added and wired inside a single FrameLoop.Building scope. The monster gets
	/// regular and run speeds of 1 and 6, animation speeds of 1 and 2, and an eye trigger of radius
	/// 2 one unit above the body.
	/// </summary>
	static Monster MakeMonster(GameObject player)
	{
		GameObject go = new GameObject("Monster");
		using (FrameLoop.Building())
		{
			go.AddComponent<NavMeshAgent>();
			go.AddComponent<AudioSource>();
			go.AddComponent<Animator>();
			Monster m = go.AddComponent<Monster>();
			SphereCollider eyes = new GameObject("eyes").AddComponent<SphereCollider>();
			eyes.isTrigger = true;
			eyes.radius = 2f;
			eyes.transform.SetParent(go.transform);
			eyes.transform.localPosition = new Vector3(0, 1, 0);
			m.eyes = eyes.transform;
			m.growl = new GameObject("growl").AddComponent<AudioSource>();
			m.player = player;
			m.regularSpeed = 1f; m.runSpeed = 6f; m.maxNavDistance = 10f;
			m.regularAnimSpeed = 1f; m.runAnimSpeed = 2f;
		}
		return go.GetComponent<Monster>();
	}

	static GameObject MakePlayer(Vector3 at)
	{
		GameObject player = new GameObject("Player");
		player.AddComponent<SphereCollider>();
		player.AddComponent<PlayerForAI>();
		player.transform.position = at;
		return player;
	}

	[Fact]
	public void MonsterThatSeesThePlayerThroughItsEyesChasesAtRunSpeed()
	{
		// With the player 200 units away, the monster still moves at speed 1 after half a second.
		GameObject player = MakePlayer(new Vector3(0, 1, 200));
		Monster monster = MakeMonster(player);
		FrameLoop.Run(0.5f);
		Assert.Equal(1f, monster.GetComponent<NavMeshAgent>().speed);

		// With the player two units in front of the eyes, the monster switches to speed 6, growls
		// and animates at 2. Once the player is 20 units off, it must close more than 5 units in
		// one second.
		player.transform.position = monster.eyes.position + new Vector3(0, 0, 2f);
		FrameLoop.Step();
		NavMeshAgent nav = monster.GetComponent<NavMeshAgent>();
		Assert.Equal(6f, nav.speed);
		Assert.True(monster.growl.isPlaying);
		Assert.Equal(2f, monster.GetComponent<Animator>().speed);

		player.transform.position = monster.transform.position + new Vector3(0, 0, 20f);
		float before = Vector3.Distance(monster.transform.position, player.transform.position);
		FrameLoop.Run(1f);
		Assert.True(Vector3.Distance(monster.transform.position, player.transform.position) < before - 5f);
	}

	[Fact]
	public void MonsterDoesNotChaseWhenSomethingStandsBetweenItsEyesAndThePlayer()
	{
		GameObject player = MakePlayer(new Vector3(0, 1, 200));
		Monster monster = MakeMonster(player);
		FrameLoop.Step();
		BoxCollider wall = Make<BoxCollider>("Wall");
		// A 4 by 4 wall 1.5 units ahead of the eyes stands between them and the player at 2.2
		// units. Speed therefore stays at 1 and there is no growl.
		wall.transform.position = monster.eyes.position + new Vector3(0, 0, 1.5f);
		wall.size = new Vector3(4, 4, 0.2f);
		player.transform.position = monster.eyes.position + new Vector3(0, 0, 2.2f);
		FrameLoop.Step();
		Assert.Equal(1f, monster.GetComponent<NavMeshAgent>().speed);
		Assert.False(monster.growl.isPlaying);
	}

	[Fact]
	public void ForcedRotationAppliesThatManySecondsOfSpin()
	{
		Rotating r = Make<Rotating>("Coin");
		r.rotationSpeed = new Vector3(0, 90, 0);
		// 90 degrees per second for 1.5 seconds turns the coin to 135. One more second of frames
		// brings it to 225.
		r.ForcedRotation(1.5f);
		Assert.True(Mathf.Abs(r.transform.eulerAngles.y - 135f) < 0.01f);
		FrameLoop.Run(1f);
		Assert.True(Mathf.Abs(r.transform.eulerAngles.y - 225f) < 0.5f);
	}
}
