/*
 * Checks the vehicles and the scenery in play: the plough's tile counting and level end, the
 * truck's parking handover to the excavator and the arm limits, the dump zone, the moving props
 * and the line drawing keys. Tests read game state straight from statics such as creatingPrefab's
 * counters, which Play.Scene resets. They also read GL.vertices, which Engine.Frame clears before
 * calling OnPostRender.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleTests
{
	[Fact]
	public void PloughingRevealsTilesOnceAndEndsPastTheTotalLess300()
	{
		Play.Level(4);
		Assert.Equal(400, creatingPrefab.Prefabcount);
		Play.Press("UIManager", "Accelerate");
		Play.Wait(2.3f);
		// Tiles shown are counted as active Grass objects with an enabled sprite. The count must
		// match localSpriteCount, so no tile may be counted twice.
		int shown = Engine.objects.Count(o => o.name == "Grass" && o.activeInHierarchy && o.GetComponent<SpriteRenderer>().enabled);
		Assert.InRange(creatingPrefab.localSpriteCount, 1, 100);
		Assert.Equal(shown, creatingPrefab.localSpriteCount);
		Assert.True(Play.Get<ParticleEmitter>("SnowSpray").emit && Play.Get<ParticleEmitter>("WaterFallSnow").emit);
		Assert.False(Play.Get<AudioSource>("SuccessSound").isPlaying);
		// Two more seconds must end the level, turn the success sound on and stop both sprays.
		Play.Wait(2);
		Assert.True(Play.Get<creatingPrefab>("createGroundImages").isLevelCompleted);
		Assert.True(Play.Get<AudioSource>("SuccessSound").isPlaying);
		Assert.False(Play.Get<ParticleEmitter>("SnowSpray").emit || Play.Get<ParticleEmitter>("WaterFallSnow").emit);
	}

	[Fact]
	public void ATileIsCountedOnceHoweverOftenItIsEntered()
	{
		Play.Scene(4);
		Play.Wait(0.1f);
		GameObject tile = Engine.objects.First(o => o.name == "GroundTile" && o.activeSelf);
		// The bus's own BoxCollider must not count a tile. The sampleCollider must count it once,
		// and a second enter must leave the count at 1.
		tile.SendMessage("OnTriggerEnter", Play.Get<BoxCollider>("Bus1"));
		Assert.Equal(0, creatingPrefab.localSpriteCount);
		tile.SendMessage("OnTriggerEnter", Play.Get<BoxCollider>("sampleCollider"));
		tile.SendMessage("OnTriggerEnter", Play.Get<BoxCollider>("sampleCollider"));
		Assert.Equal(1, creatingPrefab.localSpriteCount);
	}

	[Fact]
	public void TheParkedTruckHandsOverToTheExcavatorWhichLoadsItAndEndsTheLevel()
	{
		Play.Level(3);
		Play.Press("UIManager", "Accelerate");
		Play.Wait(2.4f);
		Play.Press("UIManager", "Idle");
		Play.Wait(1.8f);
		// After 1.8 s parked the gauge must be 30 to 70 percent full. The handover must be
		// complete 2 s later, with the truck exactly at ExcavatorPosition.
		Assert.InRange(Play.Get<Image>("ParkingGauge").fillAmount, 0.3f, 0.7f);
		Play.Wait(2);
		Assert.Equal(Play.Find("ExcavatorPosition").transform.position, Play.Find("Bus1").transform.position);
		Assert.False(Play.Get<VehicleCamera>("Main Camera").enabled);
		Assert.True(Play.Find("ExcavatorButtons").activeSelf);
		Assert.False(Play.Find("GameplayUI").activeSelf);

		Transform endArm = Play.Find("EndArmParent").transform;
		float angle = endArm.localEulerAngles.z;
		Play.Press("excavatorControls", "RightBtnRight");
		Play.Wait(0.5f);
		Play.Press("excavatorControls", "Btnidle");
		// Half a second must turn the end arm 20 to 30 degrees, about 40 to 60 degrees a second.
		// Btnidle must then hold it exactly for 0.2 s.
		Assert.InRange(endArm.localEulerAngles.z - angle, 20, 30);
		Assert.True(Play.Find("SandInArm").activeSelf);
		angle = endArm.localEulerAngles.z;
		Play.Wait(0.2f);
		Assert.Equal(angle, endArm.localEulerAngles.z);

		Play.Press("excavatorControls", "RightBtnLeft");
		Play.Wait(0.2f);
		Play.Press("excavatorControls", "Btnidle");
		Assert.True(Play.Find("SandInTruck").activeSelf);
		Play.Wait(4);
		Assert.True(Play.Get<AudioSource>("SuccessSound").isPlaying);
		Assert.False(Play.Find("ExcavatorButtons").activeSelf);
	}

	[Fact]
	public void TheParkingHandoverHappensOnlyInScenes3And8And13()
	{
		Play.Scene(3);
		// With loadedLevel forced to 4, the parked truck must not be handed over. Setting it back
		// to 3 must let the handover happen within 3.2 s, so the scene number is expected to be
		// read while running, not only when built.
		Application.loadedLevel = 4;
		Play.Press("UIManager", "Accelerate");
		Play.Wait(2.4f);
		Play.Press("UIManager", "Idle");
		Play.Wait(5);
		Assert.NotEqual(Play.Find("ExcavatorPosition").transform.position, Play.Find("Bus1").transform.position);
		Assert.True(Play.Get<BoxCollider>("ParkingArea").enabled);
		Application.loadedLevel = 3;
		Play.Wait(3.2f);
		Assert.Equal(Play.Find("ExcavatorPosition").transform.position, Play.Find("Bus1").transform.position);
	}

	[Fact]
	public void ExcavatorJointsStopPastTheirLimitsAndALimitHoldsTheJointsAfterIt()
	{
		Play.Scene(3);
		ExcavatorArms arms = Play.Get<ExcavatorArms>("excavatorControls");
		// LongArm starts at 41 on x, and LeftBtnDown must not move it further. RightBtnUp must
		// leave ShortArm at 40 on z, both to three decimals.
		arms.LongArm.transform.eulerAngles = new Vector3(41, 0, 0);
		Play.Press("excavatorControls", "LeftBtnDown");
		Play.Press("excavatorControls", "RightBtnUp");
		Play.Wait(0.2f);
		Assert.Equal(41, arms.LongArm.transform.eulerAngles.x, 3);
		Assert.Equal(40, arms.ShortArm.transform.eulerAngles.z, 3);

		Play.Press("excavatorControls", "Btnidle");
		Play.Press("excavatorControls", "LeftBtnUp");
		Play.Wait(1);
		// One second of LeftBtnUp must stop LongArm between 9 and 10.
		Assert.InRange(arms.LongArm.transform.eulerAngles.x, 9, 10);

		Play.Press("excavatorControls", "Btnidle");
		Play.Press("excavatorControls", "RightBtnRight");
		Play.Wait(1.5f);
		// A 1.5 s hold must stop EndArm by 91.01.
		Assert.InRange(arms.EndArm.transform.eulerAngles.z, 90, 91.01f);
	}

	[Fact]
	public void TheUnloadingZoneBrakesTipsPoursAndEndsTheLevelOnce()
	{
		Play.Level(4);
		Animation dump = Play.Get<Animation>("Dump");
		Transform pile = Play.Find("SandPile").transform;
		string log = Play.Output(() =>
		{
			Play.Press("UIController", "ReverseButton");
			Play.Wait(2.5f);
			// Braking must start by 2.5 s, the Up clip by 4.5 s, and the pour by 5.5 s. Level
			// Success must be printed exactly once over the 9 s.
			Assert.True(Play.Get<UIController>("UIController").isBraking);
			Assert.Null(dump.playing);
			Play.Wait(2);
			Assert.Equal("Up", dump.playing);
			Assert.False(Play.Get<ParticleEmitter>("WaterFall").emit);
			Play.Wait(1);
			Assert.True(Play.Get<ParticleEmitter>("WaterFall").emit);
			Assert.InRange(pile.localScale.x, 0.01f, 2.9f);
			Play.Wait(3.5f);
		});
		Assert.Equal(1, Play.Count(log, "Level Success"));
		Assert.False(Play.Get<ParticleEmitter>("WaterFall").emit);
	}

	[Fact]
	public void TheSceneryMoves()
	{
		Play.Scene(4);
		Transform pole = Play.Find("Barrier").transform.GetChild(1), arrow = Play.Find("Arrow").transform;
		Material board = Play.Get<MeshRenderer>("Board").material;
		// The bounds start past the expected band, 7 and 3, so the first sample replaces each. The
		// 105 frames are 2.1 s of motion, which must reach below 4.5 and above 5.5 while staying
		// within 3 to 7.
		float low = 7, high = 3;
		for (int i = 0; i < 105; i++)
		{
			Play.Wait(0.02f);
			low = System.Math.Min(low, arrow.position.y);
			high = System.Math.Max(high, arrow.position.y);
		}
		Assert.True(3 <= low && low < 4.5f && 5.5f < high && high <= 7);
		Assert.Equal("board1", board.mainTexture.name);
		Assert.Equal(0, pole.eulerAngles.z);
		// The board must switch from board1 to board2 between 2.1 and 2.6 s after loading.
		Play.Wait(0.5f);
		Assert.Equal("board2", board.mainTexture.name);

		Play.Press("UIManager", "Accelerate");
		Play.Wait(2.5f);
		Assert.True(pole.eulerAngles.z > 30);
	}

	[Fact]
	public void KeysSetTheLineAndSpaceClearsTheLines()
	{
		Play.Level(4);
		OnScreenDrawing drawing = Play.Get<OnScreenDrawing>("Main Camera");
		Input.Press("1");
		// Each Input.Press is down during the next Engine.Frame only. GL.vertices holds only what
		// that frame's OnPostRender added, since Engine.Frame clears it first.
		Engine.Frame();
		Assert.Equal(1, drawing.lineSize);
		Input.Press("3");
		Engine.Frame();
		Assert.Equal(15, drawing.lineSize);
		Input.Press("q");
		Engine.Frame();
		Assert.Equal(112f / 255, drawing.lineColor.g, 5);
		Assert.Equal(1, drawing.lineColor.a);
		Input.Press("D");
		Engine.Frame();
		Assert.Equal(0, drawing.lineColor.g);
		Assert.True(GL.vertices.Count > 4);
		Input.Press("Space");
		Engine.Frame();
		// After Space, nothing may be drawn in that frame.
		Assert.Empty(GL.vertices);

		// Driving off, each frame's line runs from the last position to the new one.
		Play.Press("UIController", "SteerRight", GameObject.Find("BtnRight"));
		Play.Press("UIManager", "Accelerate");
		for (int i = 0; i < 30; i++) Engine.Frame();
		Assert.True(GL.vertices.Count > 50);
	}
}
