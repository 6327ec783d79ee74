/*
 * Fills the facts list once, when the page is built, from a JSON array of facts2 items in the
 * assembly's embedded resource. Selecting an item pushes a main page, which is given that fact's
 * full text and index.
 */
using System.Collections.Generic;
using System.IO;

using Newtonsoft.Json;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FoodFactsAndRecipes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class facts : ContentPage
    {
        public facts()
        {
            InitializeComponent();
            // The facts ship inside the app as the embedded resource facts.json.
            using (var stream = typeof(facts).Assembly.GetManifestResourceStream("FoodFactsAndRecipes.facts.json"))
            using (var reader = new StreamReader(stream))
            {
                factsList.ItemsSource = JsonConvert.DeserializeObject<List<facts2>>(reader.ReadToEnd());
            }
        }

        async void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // A deselection gives null, which fails the pattern, so nothing is pushed.
            if (e.SelectedItem is facts2 fact)
            {
                await this.Navigation.PushAsync(new main(fact.fullText, fact.index));
            }
        }
    }
}
