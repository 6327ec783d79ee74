/*
 * Shows one recipe: the constructor starts an asynchronous load by id, which fetches JSON over
 * HTTP, deserializes it into recipe.RootObject, sets the image and title, and adds one colored
 * tile per ingredient to st1. GetResponseText turns any request failure into a null result, and
 * loadRecipe turns any failure, including that null, into an alert. Because loadRecipe is async
 * void and not awaited, the constructor returns before any data arrives and the controls are
 * filled in later.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FoodFactsAndRecipes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page1 : ContentPage
    {
        /// <summary>
        /// One generator shared by every instance, used only to pick tile colors.
        /// </summary>
        private static readonly Random random = new Random();

        public Page1(string id)
        {
            InitializeComponent();
            // Returns at the first await inside loadRecipe, so the page shows empty until the
            // response completes.
            loadRecipe(id);
        }

        /// <summary>
        /// Any failure, including a null response body or missing fields, ends in the catch, which
        /// tells the user; the page stays partly filled.
        /// </summary>
        public async void loadRecipe(String id)
        {
            try
            {
                // The id is concatenated into the query string without encoding.
                string url = "http://food2fork.com/api/get?key=YOUR_API_KEY&rId=" + id;
                var str = await GetResponseText(url);
                var b = JsonConvert.DeserializeObject<recipe.RootObject>(str);
                image1.Source = b.recipe.image_url;
                titleText.Text = b.recipe.title;

                // Each ingredient becomes a fixed 100 by 50 tile with a centered white label,
                // appended to st1 in list order.
                foreach (var n in b.recipe.ingredients)
                {
                    Grid g = new Grid();
                    g.WidthRequest = 100;
                    g.HeightRequest = 50;
                    g.Margin = 5;
                    // The upper bound is exclusive, so r runs from 1 to 10 and every value hits
                    // one of the cases below; for example, r = 3 picks the third color.
                    int r = random.Next(1, 11);
                    switch (r)
                    {
                        case 1:
                            g.BackgroundColor = Color.FromHex("#9b59b6");
                            break;
                        case 2:
                            g.BackgroundColor = Color.FromHex("#2ecc71");
                            break;
                        case 3:
                            g.BackgroundColor = Color.FromHex("#e74c3c");
                            break;
                        case 4:
                            g.BackgroundColor = Color.FromHex("#2c3e50");
                            break;
                        case 5:
                            g.BackgroundColor = Color.FromHex("#1abc9c");
                            break;
                        case 6:
                            g.BackgroundColor = Color.FromHex("#d35400");
                            break;
                        case 7:
                            g.BackgroundColor = Color.FromHex("#78e08f");
                            break;
                        case 8:
                            g.BackgroundColor = Color.FromHex("#4a69bd");
                            break;
                        case 9:
                            g.BackgroundColor = Color.FromHex("#e55039");
                            break;
                        case 10:
                            g.BackgroundColor = Color.FromHex("#b8e994");
                            break;

                    }
                    Label l = new Label();
                    l.TextColor = Color.White;
                    // The label text is whatever ToString returns for each ingredient element.
                    l.Text = n.ToString();
                    l.VerticalOptions = LayoutOptions.Center;
                    l.HorizontalOptions = LayoutOptions.Center;
                    g.Children.Add(l);
                    st1.Children.Add(g);
                }

            }
            catch (Exception)
            {
                await DisplayAlert("Error", "Could not load this recipe", "OK");
            }
        }

        /// <summary>
        /// Returns the body whatever the HTTP status, so an error page's text also reaches the
        /// deserializer; returns null only when the request or the read throws.
        /// </summary>
        public async Task<string> GetResponseText(string url)
        {
            try
            {
                // A new client per call, disposed with its response once the body is read.
                using (HttpClient client = new HttpClient())
                {
                    using (HttpResponseMessage response = await client.GetAsync(url))
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


    }
}
