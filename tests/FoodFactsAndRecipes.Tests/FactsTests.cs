/*
 * Checks, through TestScreen, that the app starts with the Facts menu and a numbered facts list.
 * It also checks that choosing a fact opens main with that fact's full text, and that an
 * interstitial is requested for index 2 but not for index 1.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace FoodFactsAndRecipes.Tests
{
    public class FactsTests
    {
        [Fact]
        public void StartShowsMenuAndFactsList()
        {
            using (var screen = new TestScreen())
            {
                Assert.Equal("Facts", screen.Master.Master.Title);
                Assert.Contains(screen.Master.Master.Descendants().OfType<NavigationItem>(), i => i.Text == "Recipes");
                var list = screen.Detail.CurrentPage.FindByName<ListView>("factsList");
                var facts = ((IEnumerable<facts2>)list.ItemsSource).ToList();
                Assert.True(facts.Count >= 5);
                // Indexes must run 1, 2, 3 and so on in list order, with no gaps or repeats.
                Assert.Equal(Enumerable.Range(1, facts.Count), facts.Select(f => f.index));
                // Each half text must be non-empty and strictly shorter than its full text.
                Assert.All(facts, f => Assert.True(f.halfText.Length > 0 && f.halfText.Length < f.fullText.Length));
            }
        }

        [Theory]
        [InlineData(1, false)]
        [InlineData(2, true)]
        public void ChoosingFactShowsFullTextAndAdOnEvenIndex(int index, bool adShown)
        {
            using (var screen = new TestScreen())
            {
                var list = screen.Detail.CurrentPage.FindByName<ListView>("factsList");
                var fact = ((IEnumerable<facts2>)list.ItemsSource).Single(f => f.index == index);
                list.SelectedItem = fact;
                // The push happens in an async handler, so the test polls until main is on top.
                TestScreen.WaitFor(() => screen.Detail.CurrentPage is main);
                Assert.Equal(fact.fullText, screen.Detail.CurrentPage.FindByName<Label>("txt1").Text);
                Assert.Equal(adShown, screen.Printed.Contains("Interstitial ad:"));
            }
        }
    }
}
