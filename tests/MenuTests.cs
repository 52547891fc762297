using Xunit;

public class MenuTests : GameTest
{
    // Job 1
    [Fact]
    public void PlayShowsTheMapPanel()
    {
        Run("call MyMenu.Play");
        var menu = Find<MyMenu>();
        Assert.True(menu.Map_Menu.activeSelf);
        Assert.False(menu.Main_Menu.activeSelf);
    }
}
