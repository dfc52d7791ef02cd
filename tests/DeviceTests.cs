using UnityEngine;
using Xunit;

public class DeviceTests : EngineTest
{
	// Fog needs 192 MB of graphics memory, read once at start unless live values are asked for.
	[Theory]
	[InlineData(192, 100, false, true)]
	[InlineData(191, 512, false, false)]
	[InlineData(191, 512, true, true)]
	public void FogFollowsGraphicsMemory(int atStart, int later, bool live, bool fog)
	{
		Engine.graphicsMemorySize = atStart;
		StartManagers();
		Engine.graphicsMemorySize = later;
		DeviceInfoManager.instance.getLiveValues = live;
		Assert.Equal(fog, DeviceInfoManager.instance.ShouldAllowFog());
	}

	[Fact]
	public void StartSetsFrameRateAndKeepsTheScreenAwake()
	{
		StartManagers();
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}
}
