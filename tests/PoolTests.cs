/*
 * Exercises the SpawnManager pool and the spawners that draw from it. Running one second lets the
 * pool's first load finish. Afterwards objectDicPool lists the idle objects under each prefab
 * name, and the pool's child count matches the configured prefab counts. Spawners first bake their
 * own children into arrays through a context-menu call. They then create objects taken from the
 * pool and hand them back on DestroySpawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PoolTests : SceneTest
{
	/// <summary>
	/// Reads the singleton on each access, so it resolves to the manager of the scene built for the
	/// current test.
	/// </summary>
	SpawnManager pool { get { return SpawnManager.instance; } }

	[Fact]
	public void FirstLoadFillsThePoolAndReloadRefillsItForTheScene()
	{
		Engine.Run(1);
		// The load must log its 0.1 progress step. Shikuai1 is expected to hold 9 idle copies.
		Assert.Contains("loadedAssetPercent:0.1", log.ToString());
		Assert.Equal(pool.prefabsNum1.Sum(), pool.transform.childCount);
		Assert.Equal(9, pool.objectDicPool["Shikuai1"].Count);
		Assert.All(pool.objectDicPool["Prefab17"], o => Assert.False(o.activeSelf));

		bool loaded = false;
		// Loading scene 2 with counts {2, 1} leaves 3 children, shrinks Shikuai1 to 2 and drops
		// Prefab3. The reload therefore replaces the first scene's pool rather than adding to it.
		// The callback must fire within 10 s.
		pool.prefabsNum2 = new[] { 2, 1 };
		pool.LoadSceneObject(2, () => loaded = true);
		Engine.Run(10);
		Assert.True(loaded);
		Assert.Equal(3, pool.transform.childCount);
		Assert.Equal(2, pool.objectDicPool["Shikuai1"].Count);
		Assert.False(pool.objectDicPool.ContainsKey("Prefab3"));
	}

	[Fact]
	public void TakesFromThePoolPutsBackOnceAndGrowsWhenEmpty()
	{
		// With a single preloaded Shikuai1, the first take empties its list and detaches the
		// object from the pool. The second take must instantiate a new copy, which carries the
		// "(Clone)" suffix.
		pool.prefabsNum1 = new[] { 1 };
		Engine.Run(1);
		GameObject taken = pool.GetSpawnObject(SpawnType.Shikuai1);
		Assert.Null(taken.transform.parent);
		Assert.Empty(pool.objectDicPool["Shikuai1"]);
		GameObject grown = pool.GetSpawnObject(SpawnType.Shikuai1);
		Assert.Equal("Shikuai1(Clone)", grown.name);

		// Returning the same object twice counts once, so the list holds 2, not 3. Putting an
		// object back strips "(Clone)" from its name and reparents it under the pool.
		pool.PutbackSpawnObject(taken);
		pool.PutbackSpawnObject(taken);
		pool.PutbackSpawnObject(grown);
		Assert.Equal(2, pool.objectDicPool["Shikuai1"].Count);
		Assert.Equal("Shikuai1", grown.name);
		Assert.Same(pool.transform, grown.transform.parent);
	}

	[Fact]
	public void ObjectSpawnBakesItsChildrenPlacesPooledObjectsAndReturnsThem()
	{
		Engine.Run(1);
		ObjectSpawn spawn = new GameObject("Stones").AddComponent<ObjectSpawn>();
		foreach (float x in new[] { 1f, 2f })
		{
			GameObject child = new GameObject("stone");
			child.transform.parent = spawn.transform;
			child.transform.localPosition = new Vector3(x, 0, 0);
		}
		// Baking records each child's local position, so index 1 holds x=2, and then removes the
		// children.
		ContextMenu(spawn, "GetObjectTransform");
		Assert.Equal(0, spawn.transform.childCount);
		Assert.Equal(new Vector3(2, 0, 0), spawn.objPosition[1]);

		// An empty objScale array makes created objects take scale one. One object appears at once
		// and the second after 0.1 s, placed at its baked position.
		spawn.objScale = new Vector3[0];
		spawn.CreateObject();
		Assert.Equal(1, spawn.transform.childCount);
		Engine.Run(0.1f);
		GameObject second = spawn.objects[1];
		Assert.True(second.activeSelf);
		Assert.Same(spawn.transform, second.transform.parent);
		Assert.Equal(new Vector3(2, 0, 0), second.transform.localPosition);
		Assert.Equal(Vector3.one, second.transform.localScale);

		// Returning the stones clears the spawner's children and restores Shikuai1 to its full 9.
		spawn.DestroySpawn();
		Engine.Run(0.1f);
		Assert.Equal(0, spawn.transform.childCount);
		Assert.Equal(9, pool.objectDicPool["Shikuai1"].Count);
	}

	[Fact]
	public void MoveObjectSpawnBakesAndCopiesTheMotorSettings()
	{
		// The motor is added to prefab 0 before the pool loads, so the pooled copies carry one.
		pool.prefabs[0].AddComponent<ObstacleMotorCS>();
		Engine.Run(1);
		MoveObjectSpawn spawn = new GameObject("Boats").AddComponent<MoveObjectSpawn>();
		GameObject child = new GameObject("boat");
		child.transform.parent = spawn.transform;
		child.transform.localPosition = new Vector3(0, 0, 5);
		child.AddComponent<ObstacleMotorCS>().Speed = 7;
		ContextMenu(spawn, "GetObjectTransform");
		Assert.Equal(0, spawn.transform.childCount);
		Assert.Equal(7, spawn.objAttribute[0].Speed);

		// PointA is relative to the baked position: (1,0,0) added to (0,0,5) gives (1,0,5). The
		// baked Speed of 7 is copied onto the pooled motor.
		spawn.objAttribute[0].PointA = new Vector3(1, 0, 0);
		spawn.CreateObject();
		ObstacleMotorCS motor = spawn.objects[0].GetComponent<ObstacleMotorCS>();
		Assert.Equal(7, motor.Speed);
		Assert.Equal(new Vector3(1, 0, 5), motor.pointA);
		Assert.True(spawn.objects[0].activeSelf);
	}

	[Fact]
	public void ObstacleMotorGoesToPointAFacingItsWayThenTurnsBackToB()
	{
		// At x=5, the default points lie 2 units either side along z. The rock heads to z=2 facing
		// +z, then turns back facing -z. The two time windows fit a pace near 3 units per second:
		// z≈1.5 at 0.5 s, reaching 2 near 0.67 s and back to about 0.4 by 1.2 s.
		GameObject rock = new GameObject("rock");
		rock.transform.position = new Vector3(5, 0, 0);
		ObstacleMotorCS motor = rock.AddComponent<ObstacleMotorCS>();
		Assert.Equal(new Vector3(5, 0, 2), motor.pointA);
		Assert.Equal(new Vector3(5, 0, -2), motor.pointB);

		Engine.Run(0.5f);
		Assert.InRange(rock.transform.position.z, 1.3f, 1.7f);
		Assert.True(rock.transform.forward.z > 0.9f);

		Engine.Run(0.7f);
		Assert.InRange(rock.transform.position.z, -0.3f, 0.5f);
		Assert.True(rock.transform.forward.z < -0.9f);
	}
}
