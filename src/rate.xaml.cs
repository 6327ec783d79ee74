/*
 * Page with two tap handlers: one passes a fixed title and message to the IShare service resolved
 * through DependencyService, and the other opens a fixed store listing address through the
 * platform's URI handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FoodFactsAndRecipes
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class rate : ContentPage
    {
        public rate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// IShare is looked up on each tap, and the third argument is passed as an empty string.
        /// </summary>
        void OnTapGestureRecognizerTapped1(object sender, System.EventArgs e)
        {
            // Handle the tap
            DependencyService.Get<IShare>().Show("Mystery Stories", "Hi This app is really awesome contains Good mysterious stories.I hope you will enjoy https://play.google.com/store/apps/details?id=com.example.storyapp", "");
        }


        void OnTapGestureRecognizerTapped(object sender, System.EventArgs e)
        {
            // Handle the tap
            Device.OpenUri(new System.Uri("https://play.google.com/store/apps/details?id=com.example.storyapp"));
        }

    }
}
