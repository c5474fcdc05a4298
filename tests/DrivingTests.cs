/*
 * Plays one whole run: the train spawns movable at Station1 at z 0, serving two stations shows 3
 * and then 5 on the Passangers label, and opening the doors at the third ends the run with 8
 * passengers, 40 gold and exp, and 16 silver.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
	[Fact]
	public void TrainSpawnsAtTheFirstStationOfTheRoute()
	{
		StartGame();
		Assert.Equal("Station1", Train.player.currentStation.name);
		Assert.Equal(0f, Train.player.transform.position.z, 3);
		Assert.True(Train.player.canMove);
	}

	[Fact]
	public void RunServesTwoStationsAndEndsInTheTally()
	{
		StartGame();
		ServeAndDrive();
		Assert.Equal("Station2", Train.player.currentStation.name);
		Assert.Equal("3", Label("Passangers"));
		ServeAndDrive();
		Assert.Equal("5", Label("Passangers"));
		Doors();
		Wait(20f);
		Assert.Equal("8", Label("PassangersCount"));
		Assert.Equal("40", Label("Gold"));
		Assert.Equal(40, Stats.Exp);
		Assert.Equal(16, Stats.Silver);
		Assert.True(Find("WinCharacter").activeInHierarchy);
	}
}
