using Xunit;
public class Smoke { [Fact] public void Boots() { var h = Play.Boot(); Assert.Contains("scene: Start2", h.Run("look")); } }
