/*
 * A content view with no content; its constructor does nothing, so it shows nothing by itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FoodFactsAndRecipes
{
    public class AdmobBannerView : ContentView
    {
        public AdmobBannerView()
        {
        }
    }
}
