/*
 * Runs MovimientoCaminar for 361 frames. The log holds cos 0° to cos 360°, one degree per frame,
 * and the angle then reads 1, so it wraps after 360.
 */
using UnityEngine;
using Xunit;

public class MovimientoCaminarTests : Escena
{
	[Fact]
	public void ImprimeElCosenoDeUnAnguloCiclico()
	{
		MovimientoCaminar m = Objeto("Caminar", typeof(MovimientoCaminar)).GetComponent<MovimientoCaminar>();
		Host.Run(361 * 0.02f);
		Assert.Equal("1", Host.Log[0]);
		Assert.Equal(Mathf.Cos(Mathf.Deg2Rad).ToString(), Host.Log[1]);
		Assert.Equal("-1", Host.Log[180]);
		Assert.Equal("1", Host.Log[360]);
		Assert.Equal(1, m.angulo);
	}
}
