/*
 * Checks the waypoint cars: lane order and direction, lane switching, pool spawning, speed-up,
 * power-up placement and gizmo lines. Each test starts a scene through Scene.Started.
 * PointsVisited and Switches sample the car after every frame, so they see only the state at frame
 * ends.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests
{
	/// <summary>
	/// Records the index of the lane point the car stands on after each 0.25 s frame. The match
	/// uses Vector3 ==, which allows for float error. Repeats in a row collapse, so a car lingering
	/// on a point counts once.
	/// </summary>
	static List<int> PointsVisited(WayPoints car, Transform[] lane, float seconds)
	{
		var visited = new List<int>();
		for (float t = 0f; t < seconds; t += 0.25f)
		{
			Frames.Step(0.25f);
			int i = System.Array.FindIndex(lane, p => p.position == car.transform.position);
			if (i >= 0 && (visited.Count == 0 || visited[^1] != i))
			{
				visited.Add(i);
			}
		}
		return visited;
	}

	[Fact]
	public void LaneCarDrivesEveryPointInOrderSwitchesLanesAndHaltsWhenTheGameIsOver()
	{
		RaceScene s = Scene.Started(null, 0.25f);
		// Clockwise over 27 s, the car passes 0, 1, 2, 3 and wraps back to 0 and 1.
		Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, PointsVisited(s.LaneCar, s.LaneA, 27f));
		s.LaneCar.switchLine = true;
		Assert.NotEmpty(PointsVisited(s.LaneCar, s.LaneB, 15f));
		// Once GameIsOver is set, the car does not move at all over 2 s.
		s.Level.GameIsOver = true;
		Vector3 halted = s.LaneCar.transform.position;
		Frames.Run(2f, 0.25f);
		Assert.Equal(halted, s.LaneCar.transform.position);

		s = Scene.Started(r => r.LaneCar.driveDirection = WayPoints.DirectionEnum.antiClockwise, 0.25f);
		// Anticlockwise, the car starts at point 3, counts down and wraps to 3.
		Assert.Equal(new[] { 3, 2, 1, 0, 3 }, PointsVisited(s.LaneCar, s.LaneA, 27f));
	}

	[Fact]
	public void WithoutLoopAnticlockwiseStopsAtPointZero()
	{
		RaceScene s = Scene.Started(r =>
		{
			r.LaneCar.loop = false;
			r.LaneCar.driveDirection = WayPoints.DirectionEnum.antiClockwise;
		}, 0.25f);
		// Without loop, the car ends on point 0 and stays there through the rest of the 40 s.
		Assert.Equal(new[] { 3, 2, 1, 0 }, PointsVisited(s.LaneCar, s.LaneA, 40f));
		Assert.Equal(s.LaneA[0].position, s.LaneCar.transform.position);
	}

	/// <summary>
	/// True if switchLine was set at the end of any 0.1 s frame.
	/// </summary>
	static bool Switches(WayPoints car, float seconds)
	{
		bool switched = false;
		for (float t = 0f; t < seconds; t += 0.1f)
		{
			Frames.Step(0.1f);
			switched |= car.switchLine;
		}
		return switched;
	}

	[Fact]
	public void EnemySwitchesLanesOnlyWithNoOtherCarNear()
	{
		RaceScene s = Scene.Started();
		Assert.True(Switches(s.Enemy, 21f));

		s = Scene.Started();
		var near = new GameObject("Near") { tag = "Enemy" };
		// Parented to the enemy, the Enemy-tagged object stays 3 units away however it moves. With
		// it there, no switch happens in 25 s.
		near.transform.parent = s.Enemy.transform;
		near.transform.localPosition = new Vector3(3f, 0f, 0f);
		new GameObject("Far") { tag = "Enemy" }.transform.position = new Vector3(1000f, 0f, 0f);
		Assert.False(Switches(s.Enemy, 25f));
	}

	[Fact]
	public void PoolSharesLanesAndSpawnsUpToMaxOnStreet()
	{
		RaceScene s = Scene.Started(r => r.Pool.precreate = 1);
		// With precreate 1, a pooled car shares the very lane arrays, has a speed in 1..7 and
		// waits inactive.
		WayPoints pooled = s.Pool.EnemyCars.Peek().GetComponent<WayPoints>();
		Assert.Same(s.LaneA, pooled.wayPointList);
		Assert.Same(s.LaneB, pooled.wayPointList2);
		Assert.InRange(pooled.speed, 1f, 7f);
		Assert.False(pooled.gameObject.activeSelf);

		s.Pool.SpawnEnemy();
		Frames.Run(0.3f, 0.1f);
		// The car appears between 0.3 and 0.6 s after the spawn call.
		Assert.False(pooled.gameObject.activeSelf);
		Frames.Run(0.3f, 0.1f);
		Assert.True(pooled.gameObject.activeSelf);
		s.Pool.SpawnEnemy();
		Frames.Run(12f, 0.1f);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
		s.Pool.SpawnEnemy();
		Frames.Run(4f, 0.1f);
		// The street holds three Enemy-tagged objects even after another spawn, and the pool is
		// empty.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.Empty(s.Pool.EnemyCars);

		s = Scene.Started();
		// ToArray lists the cars in the order Peek would hand them out, so the first two spawns
		// use popped[0] and popped[1].
		GameObject[] popped = s.Pool.EnemyCars.ToArray();
		s.Pool.SpawnEnemy();
		s.Pool.SpawnEnemy();
		Frames.Run(12f, 0.1f);
		Assert.True(popped[0].activeSelf && popped[1].activeSelf);
	}

	[Fact]
	public void SpeedUpStepsSkipsPastMaxSpeedAndStopsWhenTheGameIsOver()
	{
		RaceScene s = Scene.Started(null, 0.5f);
		Frames.Run(9.5f, 0.5f);
		// Over 10 s the speed steps up to 6. A speed set past that (19) is not lowered, and after
		// GameIsOver a speed of 4 stays at 4.
		Assert.Equal(6f, s.Enemy.speed);
		s.Enemy.speed = 19f;
		Frames.Run(10f, 0.5f);
		Assert.Equal(19f, s.Enemy.speed);
		s.Enemy.speed = 4f;
		s.Level.GameIsOver = true;
		Frames.Run(10f, 0.5f);
		Assert.Equal(4f, s.Enemy.speed);
	}

	[Fact]
	public void PowerUpShowsOnAlternatingLanesAndHidesWhenUsed()
	{
		RaceScene s = Scene.Started(null, 0.5f);
		// Child 0 is the visible model. It is hidden at start and shown within 3 s on a LaneB
		// point. After UsePowerUp it shows next on a LaneA point.
		GameObject model = s.PowerUp.transform.GetChild(0).gameObject;
		Assert.False(model.activeSelf);
		Frames.Run(3f, 0.5f);
		Assert.True(model.activeSelf);
		Assert.Contains(s.LaneB, p => p.position == s.PowerUp.transform.position);
		s.PowerUp.UsePowerUp();
		Assert.False(model.activeSelf);
		Frames.Run(3f, 0.5f);
		Assert.True(model.activeSelf);
		Assert.Contains(s.LaneA, p => p.position == s.PowerUp.transform.position);
	}

	[Fact]
	public void GizmosJoinConsecutivePointsBlueForTheFirstLaneRedForTheSecond()
	{
		RaceScene s = Scene.Started();
		Frames.DrawGizmos();
		var lines = Gizmos.lines.Where(l => l.color == Color.blue).ToList();
		Assert.Equal(6, lines.Count);
		Assert.Equal((s.LaneA[0].position, s.LaneA[1].position), (lines[0].from, lines[0].to));
		Assert.Equal((s.LaneA[2].position, s.LaneA[3].position), (lines[2].from, lines[2].to));
		Assert.Equal(6, Gizmos.lines.Count(l => l.color == Color.red && s.LaneB.Any(p => p.position == l.to)));
		Assert.Equal(12, Gizmos.lines.Count);
	}
}
