namespace HanumanInstitute.Player432Hz.Views {
    using global::Avalonia.Markup.Xaml;
    using HanumanInstitute.Avalonia;
    using HanumanInstitute.Player432Hz.ViewModels;
    
    
    /// <summary>
    /// Represents the main UI window for this app.
    /// </summary>
    /// <seealso cref="global::Avalonia.Controls.Window"/>
    public partial class MainView : CommonWindow<MainViewModel> {
        
        /// <summary>
        /// Loads the window layout.
        /// </summary>
        protected override void Initialize() {
            // Builds the controls and bindings from MainView.axaml, whose x:Class names this type;
            // without this call the window stays empty.
            AvaloniaXamlLoader.Load(this);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MainView"/> class.
        /// </summary>
        public MainView() {
        }
    }
}
