using UnityEngine;
using Xunit;

//The engine's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	[Fact]
	public void RotatorSpinsItsPivot(){
		Rotator rotator = new GameObject().AddComponent<Rotator>();
		rotator.pivot = new GameObject();
		rotator.rotateSpeed = 30f;
		for (int i = 0; i < 4; i++)
			Engine.Step(0.5f);
		Assert.Equal(60f, rotator.pivot.transform.eulerAngles.y, 3);
	}
}
