/*
 * Runs recipe search and recipe viewing against the food2fork replacement. Food2ForkFixture is
 * shared by the test class through IClassFixture and routes HttpClient traffic through that server
 * as a proxy, so the app's fixed URLs reach it. Searches go through the recipes page's entry and
 * search image. Opening a result is then checked through the modal article's ingredients tab and
 * overview tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Food2Fork;
using FoodFactsAndRecipes.Food;
using Microsoft.AspNetCore.Builder;
using Xamarin.Forms;
using Xunit;

namespace FoodFactsAndRecipes.Tests
{
    /// <summary>
    /// Points the app's food2fork URLs at the replacement: the one at FOOD2FORK_URL if set, else
    /// one started here on a free loopback port.
    /// </summary>
    public sealed class Food2ForkFixture : IDisposable
    {
        readonly WebApplication server;

        public Food2ForkFixture()
        {
            var url = Environment.GetEnvironmentVariable("FOOD2FORK_URL");
            if (url == null)
            {
                // Port 0 lets the OS pick a free port, and the bound address is read back from
                // Urls once the server has started.
                server = Food2ForkServer.Create(new[] { "--urls", "http://127.0.0.1:0" });
                server.StartAsync().GetAwaiter().GetResult();
                url = server.Urls.First();
            }
            // HttpClients that use the default proxy now send their food2fork requests to this
            // server, which answers them by path.
            HttpClient.DefaultProxy = new WebProxy(url);
        }

        /// <summary>
        /// Only a server started here is stopped; when FOOD2FORK_URL is set, server stays null.
        /// </summary>
        public void Dispose() => server?.StopAsync().GetAwaiter().GetResult();
    }

    public class RecipeTests : IClassFixture<Food2ForkFixture>
    {
        static recipes OpenRecipes(TestScreen screen)
        {
            screen.TapMenu("Recipes");
            return (recipes)screen.Detail.CurrentPage;
        }

        /// <summary>
        /// Single requires the search button to be the page's only image with a gesture recognizer.
        /// </summary>
        static void TapSearch(recipes page) => TestScreen.Tap(page.Descendants().OfType<Image>().Single(i => i.GestureRecognizers.Count > 0));

        static List<Recipe> Search(recipes page, string query)
        {
            var list = page.FindByName<ListView>("resultsList");
            page.FindByName<Entry>("textSearch").Text = query;
            TapSearch(page);
            // The search answer arrives asynchronously, so this polls until ItemsSource is set; an
            // empty result still sets it, as the pancake search shows.
            TestScreen.WaitFor(() => list.ItemsSource != null);
            Assert.True(list.IsVisible);
            return ((IEnumerable<Recipe>)list.ItemsSource).ToList();
        }

        [Fact]
        public void SearchAlertsOnEmptyFieldAndListsEveryMatch()
        {
            using (var screen = new TestScreen())
            {
                var page = OpenRecipes(screen);
                TapSearch(page);
                // Searching with an empty field raises an alert, which the host answers and
                // prints. The results list stays hidden.
                Assert.Contains("Alert: Note: Please enter some some text", screen.Printed);
                Assert.False(page.FindByName<ListView>("resultsList").IsVisible);

                var found = Search(page, "tomato");
                // The server matches ingredients as well as titles, so recipes without tomato in
                // their title are listed too, in the data file's order.
                Assert.Equal(new[] { "Chicken Tikka Masala", "Tomato Basil Soup", "Guacamole" }, found.Select(r => r.title));
                Assert.Equal("Sample Cooks", found[1].publisher);
                Assert.Equal("http://example.org/images/tomato-basil-soup.jpg", found[1].image_url);
                Assert.Empty(Search(page, "pancake"));
            }
        }

        [Fact]
        public void ChoosingResultOpensIngredientsAndOverview()
        {
            using (var screen = new TestScreen())
            {
                var page = OpenRecipes(screen);
                var list = page.FindByName<ListView>("resultsList");
                list.SelectedItem = Search(page, "lemon roast").Single();
                // The chosen result opens as a modal page, which appears on the modal stack rather
                // than the detail navigation stack.
                TestScreen.WaitFor(() => page.Navigation.ModalStack.Count == 1);
                var article = (mainArticle)page.Navigation.ModalStack[0];
                Assert.Contains("Interstitial ad:", screen.Printed);

                var ingredients = (Page1)article.Children[0];
                var tiles = ingredients.FindByName<StackLayout>("st1");
                // The ingredient tiles fill in only after the get request returns, so the test
                // waits for them.
                TestScreen.WaitFor(() => tiles.Children.Count > 0);
                Assert.Equal("Ingredients", ingredients.Title);
                Assert.Equal("Lemon Roast Chicken", ingredients.FindByName<Label>("titleText").Text);
                Assert.Equal(new Uri("http://example.com/images/lemon-roast-chicken.jpg"), ((UriImageSource)ingredients.FindByName<Image>("image1").Source).Uri);
                // Each tile is a Grid whose first child is a Label holding one ingredient.
                Assert.Equal(new[] { "1 whole chicken", "2 lemons", "4 cloves garlic", "2 tbsp olive oil", "Salt and pepper" },
                    tiles.Children.Select(t => ((Label)((Grid)t).Children[0]).Text));

                var overview = (Page2)article.Children[1];
                Assert.Equal("Overview", overview.Title);
                Assert.Equal("http://example.com/recipes/lemon-roast-chicken", ((UrlWebViewSource)overview.FindByName<WebView>("browser").Source).Url);
            }
        }
    }
}
