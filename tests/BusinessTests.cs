using System.Linq;
using Xunit;

namespace SmugglersRunBusiness.Tests
{
    public class BusinessTests
    {
        [Fact]
        public void StartUpLoadsTheScriptsAndSavedProgress()
        {
            using (var s = new Session("Setup/BuisnessLevel=3", "Setup/StocksValue=5000"))
            {
                Assert.Equal(new[] { "script BusinessStuff created", "script CustomizeHanger created", "script Hanger created" },
                    s.Host.Lines.Where(l => l.StartsWith("script")));
                Assert.Contains("help: Press E to Open the Business Menu", s.Play("at -1243.65 -3018.09 -44"));
                Assert.Contains("help: Press E to Source a plane or heli", s.Play("at -1293.48 -3022.18 -49.5"));
                s.Play("at -1243.65 -3018.09 -44", "key E");
                var shown = s.Choose("Product Options", "Buy/Sell Product", "Show Product Value/Count");
                Assert.Contains("notify: Level: 3/20", shown);
                Assert.Contains("notify: Max Stocks: 60", shown);
                Assert.Contains("notify: Stock Value: $5000", shown);
            }
        }
    }
}
