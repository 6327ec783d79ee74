/*
 * Builds a two-tab page for one item: it shows an interstitial ad through DependencyService, then
 * adds an Ingredients tab built from id and an Overview tab built from url.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FoodFactsAndRecipes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class mainArticle : TabbedPage
    {
        public mainArticle(string id, string url)
        {
            InitializeComponent();
            DependencyService.Get<IAdmobInterstitial>().Show("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
            // Tabs appear in the order they are added, so Ingredients comes first.
            Children.Add(new Page1(id)
            {
                Icon = "TabIcons/o22.png",
                Title = "Ingredients"

            });

            Children.Add(new Page2(url)
            {
                Icon = "TabIcons/o222.png",
                Title = "Overview"

            });

        }

    }
}
