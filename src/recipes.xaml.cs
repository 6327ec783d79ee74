/*
 * Runs a recipe search page. Tapping search clears the results list and starts a web search for
 * the entered text. The JSON reply is copied into a collection bound to the list. Picking a result
 * opens its article modally, using the recipe's id and source URL. The loading label shows while a
 * search runs and is hidden on success or failure.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;

using FoodFactsAndRecipes.Food;

using Newtonsoft.Json;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FoodFactsAndRecipes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class recipes : ContentPage
    {
        public recipes()
        {
            InitializeComponent();
        }

        async void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // A null or non-Recipe selection leaves i null, so the member access throws and
                // lands in the catch below.
                var i = e.SelectedItem as Recipe;
                await this.Navigation.PushModalAsync(new mainArticle(i.recipe_id, i.source_url));
            }
            catch (Exception)
            {
                await this.DisplayAlert("Error", "Currently this audio is not allowed to play", "OK");
            }
        }

        public async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // Whitespace-only text passes this check and is searched as is.
            if (string.IsNullOrEmpty(textSearch.Text))
            {
                await DisplayAlert("Note", "Please enter some some text", "OK");
            }
            else
            {
                resultsList.IsVisible = false;
                resultsList.ItemsSource = null;
                // searchRecipes is async void and not awaited, so the list shows at once and
                // fills only when the request completes.
                this.searchRecipes(textSearch.Text);
                resultsList.IsVisible = true;
            }
        }
        public async void searchRecipes(string query)
        {
            try
            {
                this.loadingLabel.IsVisible = true;

                // Escaping keeps spaces and ampersands from breaking the query string, so "mac &
                // cheese" is sent as "mac%20%26%20cheese".
                var restUri = "http://food2fork.com/api/search?q=" + Uri.EscapeDataString(query ?? string.Empty) + "&key=YOUR_API_KEY";
                var json = await GetResponseText(restUri);
                // A null response or malformed JSON throws here, as does a missing recipes array
                // at the loop; the catch below hides the loading label and tells the user.
                var result = JsonConvert.DeserializeObject<RootObject>(json);
                // Each result is copied field by field into a new Recipe, and the list then binds
                // to this fresh collection.
                var source = new ObservableCollection<Recipe>();

                foreach (var found in result.recipes)
                {
                    source.Add(
                        new Recipe()
                        {
                            recipe_id = found.recipe_id,
                            publisher = found.publisher,
                            title = found.title,
                            publisher_url = found.publisher_url,
                            image_url = found.image_url,
                            source_url = found.source_url,
                            f2f_url = found.f2f_url,
                        });
                }

                // Assigning a new collection replaces the results of any earlier search.
                this.resultsList.ItemsSource = source;
                this.loadingLabel.IsVisible = false;
            }
            catch (Exception)
            {
                this.loadingLabel.IsVisible = false;
                await DisplayAlert("Error", "Could not load the recipes", "OK");
            }
        }
        public async Task<string> GetResponseText(string url)
        {
            try
            {
                // The client and response are disposed once the body has been read into a string.
                using (HttpClient client = new HttpClient())
                {
                    using (var response = await client.GetAsync(url))
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                }
            }
            catch (Exception)
            {
                // Any request exception becomes null. GetAsync does not throw on an error status
                // code, so those replies come back as text.
                return null;
            }
        }
    }
}
