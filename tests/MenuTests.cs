using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashLoadsMenuAfterSixSeconds()
    {
        Game.Load("Splash");
        Engine.Run(5.9f);
        Assert.Equal("Splash", Game.Scene);
        Engine.Run(0.2f);
        Assert.Equal("Menu", Game.Scene);
    }
}
