/*
 * Checks the side menu and the rate page. Each menu entry must close the menu and push its page
 * onto the detail stack. The rate page's first banner must open the store URI, and the second must
 * share the app, both seen in the host's printed output.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace FoodFactsAndRecipes.Tests
{
    public class MenuTests
    {
        [Fact]
        public void EachMenuEntryClosesMenuAndPushesItsPage()
        {
            using (var screen = new TestScreen())
            {
                foreach (var (entry, page) in new[] { ("Food Facts", typeof(facts)), ("Recipes", typeof(recipes)), ("Rate Us", typeof(rate)) })
                {
                    // The menu is reopened each round, so the check that a tap closes it is not
                    // already true beforehand.
                    screen.Master.IsPresented = true;
                    screen.TapMenu(entry);
                    Assert.False(screen.Master.IsPresented);
                    Assert.IsType(page, screen.Detail.CurrentPage);
                }
                // Counts the start page plus the three pushed pages, so Food Facts is pushed even
                // though a facts page is already shown.
                Assert.Equal(4, screen.Detail.StackDepth);
            }
        }

        [Fact]
        public void RateBannersOpenStorePageAndShareTheApp()
        {
            using (var screen = new TestScreen())
            {
                screen.TapMenu("Rate Us");
                var banners = screen.Detail.CurrentPage.Descendants().OfType<Image>().ToList();
                TestScreen.Tap(banners[0]);
                Assert.Contains("Open URI: https://play.google.com/store/apps/details?id=com.example.storyapp", screen.Printed);
                // Checks that the first banner only opens the URI before the second banner adds a
                // share line.
                Assert.DoesNotContain("Share:", screen.Printed);
                TestScreen.Tap(banners[1]);
                Assert.Contains("Share: Mystery Stories: Hi This app is really awesome", screen.Printed);
            }
        }
    }
}
