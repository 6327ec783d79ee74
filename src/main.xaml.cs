/*
 * Shows the given text on a page, and for some index values also shows an interstitial ad.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FoodFactsAndRecipes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class main : ContentPage
	{
        public main (string text,int index)
		{
            InitializeComponent();
            txt1.Text = text;

            // The ad shows only for even indexes: index 4 shows it, and index 3 does not.
            if(index%2==0){
                DependencyService.Get<IAdmobInterstitial>().Show("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
            }
		}
	}
}
