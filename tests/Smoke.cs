using Xunit;

public class Smoke
{
    [Fact]
    public void MenuLoads()
    {
        Program.Start();
        Assert.Equal("Menu", UnityEngine.Engine.Scene);
    }
}
