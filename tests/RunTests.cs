using UnityEngine;
using Xunit;

public class RunTests
{
	[Fact]
	public void KeysSteerTheRunner()
	{
		Game.Load();
		Game.Ahead(1.9f, 1, 0.05f);
		Host.Press(KeyCode.W);
		Host.Frame();
		Assert.True(Game.Anim.GetBool("Jump2"));
		Host.Press(KeyCode.S);
		Host.Frame();
		Assert.True(Game.Anim.GetBool("SlideAndRoll"));
	}
}
