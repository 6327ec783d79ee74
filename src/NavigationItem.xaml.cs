/*
 * A Grid-based navigation entry with four one-way bindable properties: Text, Icon, Command and
 * CommandParameter. Each property's propertyChanging callback copies the incoming value into a
 * plain backing field through the CLR setter. That setter then raises PropertyChanged under the
 * same name, so listeners bound to the control see the new value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
namespace FoodFactsAndRecipes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationItem : Grid
    {
        /// <summary>
        /// The callback runs only when a value changes, so the string.Empty default never reaches
        /// the field; CommandParameter, Icon and Text read null until something sets them.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(string), typeof(NavigationItem), string.Empty, BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var ctrl = (NavigationItem)bindable;
                ctrl.CommandParameter = (string)newValue;
            });
        private string _commandParameter;
        public string CommandParameter
        {
            get => _commandParameter;
            // Assigning this property directly updates only the field and raises the notification;
            // it does not store into CommandParameterProperty, so GetValue can still return the
            // earlier value.
            set 
            {
                _commandParameter = value;
                OnPropertyChanged("CommandParameter");
            }
        }

        public static readonly BindableProperty IconProperty =  
                 BindableProperty.Create("Icon", typeof(string), typeof(NavigationItem), string.Empty, BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var ctrl = (NavigationItem)bindable;
                    ctrl.Icon = (string)newValue;
                });
        private string _icon;
        public string Icon
        {
            get => _icon;
            set 
            {
                _icon = value;
                OnPropertyChanged("Icon");
            }
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(NavigationItem), string.Empty, BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var ctrl = (NavigationItem)bindable;
                ctrl.Text = (string)newValue;
            });
        private string _text;
        public string Text
        {
            get => _text;
            set 
            {
                _text = value;
                OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// A null new value passes through the cast unchanged and leaves Command null.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(NavigationItem), null, BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var ctrl = (NavigationItem)bindable;
                ctrl.Command = (ICommand)newValue;
            });
        private ICommand _command;
        public ICommand Command
        {
            get => _command;
            set 
            {
                _command = value;
                OnPropertyChanged("Command");
            }
        }

        public NavigationItem()
        {
            // This builds the children declared in the XAML and must run before the control is
            // used.
            InitializeComponent();
        }
    }
}
