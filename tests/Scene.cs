using System;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	// A fresh race scene, adjusted before its first frame, then started.
	public static RaceScene Started(Action<RaceScene> setup = null, float deltaTime = 0.1f)
	{
		Frames.Reset();
		var s = new RaceScene();
		setup?.Invoke(s);
		Frames.Step(deltaTime);
		return s;
	}
}
