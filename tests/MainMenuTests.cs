using Xunit;

public class MainMenuTests : SceneTest
{
	[Fact]
	public void StartsOnTheMainMenu()
	{
		Assert.Same(Scene.MainMenu, Scene.Manager.TopMenu);
		Assert.True(Scene.MainMenu.IsPanelShowing());
	}
}
