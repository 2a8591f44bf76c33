using Xunit;

public class MissionTests
{
	[Fact]
	public void MissionSettersGoRunThenPickUpThenEarn()
	{
		var resources = new UnityEngine.GameObject("r").AddComponent<gameResources>();
		gameResources.meterIndex = gameResources.atomIndex = 0;
		resources.setMeterIndex(1);
		Assert.Equal("Run", gameResources.currentMission);
		Assert.Equal("1000", gameResources.currentMissionValue);
		resources.setAtomIndex(2);
		Assert.Equal("Run", gameResources.currentMission);
		gameResources.meterIndex = gameResources.meterArray.length;
		resources.setAtomIndex(2);
		Assert.Equal("Pick up 250", gameResources.currentMission + " " + gameResources.currentMissionValue);
		resources.setPointIndex(0);
		Assert.Equal("Pick up", gameResources.currentMission);
		gameResources.atomIndex = gameResources.atomArray.length;
		resources.setPointIndex(0);
		Assert.Equal("Earn 20000", gameResources.currentMission + " " + gameResources.currentMissionValue);
	}
}
