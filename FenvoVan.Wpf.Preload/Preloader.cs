/*
 * Constructs and discards one instance of each of eight types, so each type loads and its
 * constructors run when Load is called.
 */
namespace FenvoVan.Wpf.Preload
{
    public static class Preloader
    {
        public static void Load()
        {
            // Only construction side effects matter, and they run in the order of these lines.
            new Extensions.WpfStylesPreload();
            new Styles.WpfStylesPreload();
            new Controls.Preload();
            new Common.Preload();
            new Ac.WpfControls.IntegerUpDown();
            new TreeListViewControl.TreeListViewCustom.TextChangedBehavior();
            new HelpWindow.ToolTipModlessWindow.HelpItem();
            new Microsoft.Xaml.Behaviors.Media.PlaySoundAction();
        }
    }
}
