/*
 * Provides three shared routed UI commands, each built once in the static constructor with its key
 * gestures: Find on Ctrl+F, and AddFolder and RenameItem both on Return with no modifier.
 */
using System.Windows.Input;

namespace Talrotro.OfficeTools.SFM.Controls
{
    public class Commands
    {
        static Commands()
        {
            InputGestureCollection inputs = new InputGestureCollection();
            inputs.Add(new KeyGesture(Key.F, ModifierKeys.Control, "Ctrl+F"));
            _find = new RoutedUICommand("Find", "Find", typeof(Commands), inputs);
            InputGestureCollection inputsAddFolder = new InputGestureCollection();
            // AddFolder and RenameItem use the same Return gesture, so which one runs depends on
            // the command bindings along the focused element's route.
            inputsAddFolder.Add(new KeyGesture(Key.Return, ModifierKeys.None));
            _addFolder = new RoutedUICommand("AddFolder", "AddFolder", typeof(Commands), inputsAddFolder);
            InputGestureCollection inputsRename = new InputGestureCollection();
            inputsRename.Add(new KeyGesture(Key.Return, ModifierKeys.None));
            _renameItem = new RoutedUICommand("RenameItem", "RenameItem", typeof(Commands), inputsRename);
        }

        private static RoutedUICommand _find;

        /// <summary>
        /// These properties hand out the static instances, so every binding and gesture refers to
        /// the same command objects.
        /// </summary>
        public static RoutedUICommand Find
        {
            get { return Commands._find; }
        }
        private static RoutedUICommand _addFolder;

        public static RoutedUICommand AddFolder
        {
            get { return Commands._addFolder; }
        }
        private static RoutedUICommand _renameItem;

        public static RoutedUICommand RenameItem
        {
            get { return Commands._renameItem; }
        }
	}
}
