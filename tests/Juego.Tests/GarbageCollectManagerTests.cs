using UnityEngine;
using Xunit;

public class GarbageCollectManagerTests : Escena
{
	[Fact]
	public void LasDosCamarasQuedanEnCuatroTercios()
	{
		Host.ScreenSize(1280, 720);
		Camera principal = CamaraPrincipal();
		Camera hud = Objeto("CameraDelHud", typeof(Camera)).camera;
		Objeto("GarbageCollectManager").AddComponent("GarbageCollectManager");  // the script is internal: named as the scene names it
		Host.Step(0.02f);
		Assert.Equal(4f / 3f, principal.aspect);
		Assert.Equal(4f / 3f, hud.aspect);
	}
}
