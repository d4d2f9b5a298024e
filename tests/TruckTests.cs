/*
 * Tests that trucks driving over a tile grid mark each tile their downward rays hit, report
 * progress as text, and show the parking bay and arrow only at 100 %. The two-ray truck comes from
 * a level scene, and the three-ray truck is built by hand on top of a loaded scene.
 */
using UnityEngine;
using Xunit;

public class TruckTests : Play {
	
	/// <summary>
	/// Builds a three-ray truck at height 1 over tiles at x = -1, 0 and 1, with front offsets aimed
	/// at the outer columns; parking and arrow start hidden so the tests can see them appear.
	/// </summary>
	static raycastTruck1 ThreeRayTruck (int scene) {
		Application.LoadLevel(scene);
		Example.Tiles(new[] { -1f, 0f, 1f },28);
		GameObject g=new GameObject("vehicle");
		g.transform.position=new Vector3(0f,1f,0f);
		raycastTruck1 truck=g.AddComponent<raycastTruck1>();
		truck.frontoffSets=new Vector3(-1f,0f,0f);
		truck.frontoffSets3=new Vector3(1f,0f,0f);
		truck.tmprogress=new GameObject("progress").AddComponent<TextMesh>();
		truck.parking=Example.Hidden("parking");
		truck.arrow=Example.Hidden("arrow");
		return truck;
	}
	
	[Fact]
	public void TwoRaysClearTheTilesThenShowTheBay () {
		raycastTruck truck=Example.LevelScene(5).GetComponent<raycastTruck>();
		RaycastHit tile;
		// Grabs the tile under the left ray before any frame runs, so its texture and collider can
		// be checked after the truck has passed over it.
		Physics.Raycast(new Vector3(-1f,1f,0f),Vector3.down,out tile,6f);
		Example.Frames(2);
		Assert.Equal(new[] { "truckbackPartAnim", "truckBackPartAnim2" },truck.truckBack.animation.played);
		Assert.Equal(new[] { "truckBodyAnim", "truckBodyAnim2" },truck.truckBody.animation.played);
		Assert.Same(truck.trexdifuse1,tile.collider.gameObject.renderer.material.mainTexture);
		Assert.True(!tile.collider.enabled && truck.particalsL.activeSelf && truck.particalsR.activeSelf && truck.truckmud.transform.localScale.x<1f);
		truck.transform.position+=Vector3.forward;
		Example.Drive(truck.transform,16);
		Assert.False(truck.parking.activeSelf || truck.arrow.activeSelf);
		Example.Drive(truck.transform,1);
		Assert.Equal("100 %",truck.tmprogress.text);
		Assert.True(truck.parking.activeSelf && truck.arrow.activeSelf);
		Assert.False(truck.particalsL.activeSelf || truck.particalsR.activeSelf || truck.truckmud.activeSelf);
	}
	
	[Fact]
	public void ThreeRaysClearTheTilesThenShowTheBay () {
		raycastTruck1 truck=ThreeRayTruck(5);
		Example.Drive(truck.transform,27);
		Assert.False(truck.parking.activeSelf || truck.arrow.activeSelf);
		Example.Drive(truck.transform,1);
		Assert.Equal("100 %",truck.tmprogress.text);
		Assert.True(truck.parking.activeSelf && truck.arrow.activeSelf);
	}
	
	[Theory]
	[InlineData(false,5,"22 %")]
	[InlineData(false,7,"21 %")]
	[InlineData(false,10,"18 %")]
	[InlineData(true,5,"14 %")]
	[InlineData(true,7,"15 %")]
	[InlineData(true,11,"13 %")]
	public void TileCountComesFromTheSceneAndEachTileCountsOnce (bool threeRays,int scene,string progress) {
		TextMesh text=threeRays ? ThreeRayTruck(scene).tmprogress : Example.LevelScene(scene).GetComponent<raycastTruck>().tmprogress;
		Host.Frame();
		// Every case drives four steps, so the differing percentages come only from the scene and
		// the ray count.
		Example.Drive(GameObject.Find("vehicle").transform,4);
		Assert.Equal(progress,text.text);
	}
}
