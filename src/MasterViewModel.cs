/*
 * Builds the menu's navigation command, which hides the flyout of the app's master-detail main
 * page and then pushes a page chosen by the command parameter onto the detail navigation stack.
 */
using System.Windows.Input;

using Xamarin.Forms;

namespace FoodFactsAndRecipes
{
    public class MasterViewModel
    {
        public MasterViewModel()
        {
        }

        public ICommand NavigationCommand
        {
            get
            {
                // Each read of this property creates a new Command object.
                return new Command((value) =>
                {
                    var master = Application.Current.MainPage as MasterDetailPage;
                    // This needs the main page to be a MasterDetailPage whose Detail is a
                    // NavigationPage; otherwise the as-casts give null and the lines below throw.
                    var detail = master.Detail as NavigationPage;
                    master.IsPresented = false;
                    // Parameter is matched as the strings "1", "2" or "3"; any other value just
                    // closes the menu.
                    switch (value)
                    {
                        case "1":
                            detail.PushAsync(new facts());
                            break;
                        case "2":
                            detail.PushAsync(new recipes());
                            break;
                        case "3":
                            detail.PushAsync(new rate());
                            break;
                    }
                });
            }
        }
    }
}
