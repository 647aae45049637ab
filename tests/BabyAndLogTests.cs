/*
 * Checks the eye blinks, the balloon's lerp, the flag's spin and the level log's HTTP post. Each
 * test builds a race through Scene.Started and moves time with Frames. For the log, HttpClient's
 * default proxy is pointed at a local TcpListener, so every post lands in Receive. Receive reads
 * one request by hand and answers 200, and Log waits for that request while it steps frames.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class BabyAndLogTests
{
	[Fact]
	public void EyesCloseAndOpenOnceEachCycleAndOneEyeCanClose()
	{
		RaceScene s = Scene.Started(null, 0.02f);
		var weights = Enumerable.Range(0, 145).Select(_ =>
		{
			Frames.Step(0.02f);
			return (s.Eyes.CharacterMorpher.GetBlendShapeWeight(0), s.Eyes.CharacterMorpher.GetBlendShapeWeight(1));
		}).ToList();
		// Blend shapes 0 and 1 match on every frame, so both eyes move together. Over 145 steps of
		// 0.02 s (2.9 s) they reach both 100 and 0, and they end at 0.
		Assert.All(weights, w => Assert.Equal(w.Item1, w.Item2));
		Assert.Equal(100f, weights.Max(w => w.Item1));
		Assert.Equal(0f, weights.Min(w => w.Item1));
		Assert.Equal(0f, weights[^1].Item1);

		// Closing one eye sets both leftEye and OneEyeTwinker, and both are clear again within 0.6
		// s.
		s.Eyes.CloseLeftEye();
		Assert.True(s.Eyes.leftEye && s.Eyes.OneEyeTwinker);
		Frames.Run(0.6f, 0.02f);
		Assert.False(s.Eyes.leftEye || s.Eyes.OneEyeTwinker);
	}

	[Fact]
	public void LerpArrivesAtTheEndTransform()
	{
		RaceScene s = Scene.Started();
		Frames.Run(10f, 0.1f);
		Assert.InRange(Vector3.Distance(s.Balloon.EndTransform.position, s.Balloon.transform.position), 0f, 0.001f);
	}

	[Fact]
	public void SpinTurnsAboutItsOwnXAndWorldUp()
	{
		RaceScene s = Scene.Started(null, 0.25f);
		// The start step and this step make 0.5 s in all. Forward (0.5, -0.7071, 0.5) is the z
		// axis pitched 45° about x and then turned 45° about world up.
		Frames.Step(0.25f);
		Vector3 forward = s.Flag.transform.forward;
		Assert.Equal(0.5f, forward.x, 4);
		Assert.Equal(-0.7071f, forward.y, 4);
		Assert.Equal(0.5f, forward.z, 4);
	}

	/// <summary>
	/// Reads the request line, then headers up to the blank line, keeping Content-Length. int.Parse
	/// accepts the space after the colon. It then reads exactly that many body chars and answers an
	/// empty 200 so the post counts as a success. Through a proxy the request line carries the
	/// absolute URL, which the test compares.
	/// </summary>
	static string Receive(TcpListener listener)
	{
		using TcpClient client = listener.AcceptTcpClient();
		var reader = new StreamReader(client.GetStream());
		string request = reader.ReadLine();
		int length = 0;
		for (string line; (line = reader.ReadLine()) != "";)
		{
			if (line.StartsWith("Content-Length:"))
			{
				length = int.Parse(line.Substring(15));
			}
		}
		var body = new char[length];
		reader.ReadBlock(body, 0, length);
		client.GetStream().Write("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n"u8);
		return request + "\n" + new string(body);
	}

	static string Log(RaceScene s, TcpListener listener)
	{
		s.Logs.makeLog(3, 1, "success");
		Task<string> request = Task.Run(() => Receive(listener));
		// Steps frames for up to 500 rounds of 10 ms so the log's coroutine can send. If Receive
		// threw, request.Result rethrows it.
		for (int i = 0; i < 500 && !request.IsCompleted; i++)
		{
			Frames.Step(0.01f);
			Thread.Sleep(10);
		}
		return request.Result;
	}

	[Fact]
	public void LevelLogPostsOneFormUnlessOfflineAndSurvivesSceneLoads()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		IWebProxy proxy = HttpClient.DefaultProxy;
		// The default proxy is static, so it is restored in finally even when an assertion fails.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		try
		{
			RaceScene s = Scene.Started();
			Assert.Equal("POST http://babyrace.android.miviren.example/android/ad/pread/a.pl HTTP/1.1\na=3&g=1&s=success&app_id=com.example.babyrace&app_ver=1", Log(s, listener));

			// With Settings inactive, the log goes to another host and sends own_apps instead of
			// app_id. %7C is '|' URL-encoded.
			s.Settings.gameObject.SetActive(false);
			string request = Log(s, listener);
			Assert.StartsWith("POST http://qualatragameessentials.android.miviren.example/", request);
			Assert.Contains("\na=3&g=1&s=success&own_apps=com.example.Guns%7Ccom.example.OrbWarsStarBattle&app_ver=", request);

			// Offline, no connection may arrive within 0.5 s of frames plus a 300 ms wait.
			Application.internetReachability = NetworkReachability.NotReachable;
			s.Logs.makeLog(3, 1, "success");
			Frames.Run(0.5f, 0.1f);
			Thread.Sleep(300);
			Assert.False(listener.Pending());

			// After a scene load, the logger is still the instance and still alive, while the car
			// is gone.
			Frames.LoadScene();
			Assert.True(QualatraLevelLogs.instance == s.Logs && s.Logs != null && s.Car == null);
		}
		finally
		{
			HttpClient.DefaultProxy = proxy;
			listener.Stop();
		}
	}
}
