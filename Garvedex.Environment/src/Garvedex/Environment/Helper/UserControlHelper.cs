/*
 * Helpers for WPF views: resetting input controls, fetching the item behind a DataGrid row button,
 * walking the visual and logical trees to find a parent window or descendants of a type, picking a
 * folder and showing translated message boxes. The descendant finders are recursive lazy
 * iterators, so no tree walk happens until the result is enumerated. Error text is looked up
 * through LanguageHelper.Translate with the assembly's resource prefix, while success text is
 * looked up without one.
 */
namespace Garvedex.Environment.Helper
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public static class UserControlHelper
    {
        /// <summary>
        /// Clears the value of the five handled control types; null and every other type are left
        /// untouched.
        /// </summary>
        public static void ClearUserControlInput(Control control)
        {
            if (control != null)
            {
                Control controlType = control;

                switch (controlType)
                {
                    case TextBox textBoxType:
                        textBoxType.Text = string.Empty;
                        break;
                    case ComboBox comboBoxType:
                        // Only the selection is cleared; the items stay.
                        comboBoxType.SelectedValue = null;
                        break;
                    case DatePicker datePickerType:
                        datePickerType.Text = string.Empty;
                        break;
                    case CheckBox checkboxType:
                        checkboxType.IsChecked = false;
                        break;
                    case Xceed.Wpf.Toolkit.IntegerUpDown iudType:
                        iudType.Text = string.Empty;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Precondition: e.OriginalSource must be the Button itself and its BindingGroup must be
        /// owned by a DataGridRow; a click source of another type makes the cast throw
        /// InvalidCastException, and the row's DataContext must be a T.
        /// </summary>
        public static T GetObjectFromRowButtons<T>(RoutedEventArgs e)
        {
            var clickedButton = (Button)e.OriginalSource;
            var bindingGroup = clickedButton.BindingGroup;
            var dataGridRow = (DataGridRow)bindingGroup.Owner;

            return (T)dataGridRow.DataContext;
        }

        #region Find XAML controls

        /// <summary>
        /// Finds the parent window recursitve.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns>The parent Window</returns>
        public static Window FindParentWindow(DependencyObject child)
        {
            // The child itself counts, so passing a Window returns it at once.
            Window dependencyDO = child as Window;

            if (dependencyDO != null)
            {
                return dependencyDO;
            }

            // GetParent needs child to be a Visual or Visual3D, otherwise it throws.
            DependencyObject parentDependencyObject = VisualTreeHelper.GetParent(child);

            if (parentDependencyObject == null)
            {
                // Reached the top of the visual tree without meeting a Window, as for an element
                // not yet shown in one.
                return null;
            }

            dependencyDO = parentDependencyObject as Window;
            // Each call climbs one level, so the recursion depth equals the element's distance
            // from its window.
            return dependencyDO ?? FindParentWindow(parentDependencyObject);
        }

        /// <summary>
        /// Climbs through Parent, not the visual tree. A parent that is not a Control is passed over
        /// up the logical tree to the next Control. A subclass of Window that has a Parent keeps
        /// climbing instead of returning.
        /// </summary>
        public static Window GetParentWindowFromControl(Control c)
        {
            if (c.GetType() == typeof(Window))
                return c as Window;
            else if (c.Parent != null)
            {
                DependencyObject parent = c.Parent;
                // Skips non-Control ancestors through the logical tree; for a Button in a Grid in
                // a MainWindow subclass, the Grid is passed over, MainWindow is recursed into, and
                // since it has no Parent and derives from Window it is returned.
                while (parent != null && !(parent is Control))
                    parent = LogicalTreeHelper.GetParent(parent);
                return parent != null ? GetParentWindowFromControl((Control)parent) : null;
            }
            else if (c.GetType().IsSubclassOf(typeof(Window)))
                return c as Window;
            else
                return null;
        }

        /// <summary>
        /// Depth-first pre-order: a match is yielded before its own descendants and ahead of its
        /// later siblings, giving the same elements in the same order as
        /// FindVisualChildrenFromVisualTree.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // The child count is read again on every pass instead of once.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    // Matches T itself and any type derived from it, by walking the base class
                    // chain.
                    if (child != null && isDerivedFromBase(child.GetType(), typeof(T)))
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// Only the panel's direct children are scanned, so controls nested inside a child panel
        /// are not included.
        /// </summary>
        public static List<Control> GetChildControlsFrom(Panel panel)
        {
            var allChildren = new List<Control>();

            foreach (var child in panel.Children)
                if (child.GetType() == typeof(Control) || child.GetType().IsSubclassOf(typeof(Control)))
                    allChildren.Add(child as Control);

            return allChildren;
        }

        public static IEnumerable<T> FindVisualChildrenFromVisualTree<T>(DependencyObject rootObject) where T : DependencyObject
        {
            if (rootObject != null)
            {
                int count = VisualTreeHelper.GetChildrenCount(rootObject);
                for (int i = 0; i < count; ++i)
                {

                    var child = VisualTreeHelper.GetChild(rootObject, i);
                    if (child != null && child is T)
                        yield return (T)child;

                    foreach (T childOfChild in FindVisualChildrenFromVisualTree<T>(child))
                        yield return childOfChild;
                }
            }
        }

        public static IEnumerable<T> FindVisualChildrenFromLogicalTree<T>(DependencyObject rootObject) where T : DependencyObject
        {
            if (rootObject != null)
            {
                IEnumerable children = LogicalTreeHelper.GetChildren(rootObject);
                foreach (var child in children)
                {
                    if (child != null && child is T)
                        yield return (T)child;

                    // Logical children can be plain content such as strings; these become null
                    // here, and the recursion yields nothing for them.
                    foreach (T childOfChild in FindVisualChildrenFromLogicalTree<T>(child as DependencyObject))
                        yield return childOfChild;
                }
            }
        }
        #endregion

        public static string FolderPath(string headertext, DependencyObject dp)
        {
            string folderpath = string.Empty;
            WPFFolderBrowser.WPFFolderBrowserDialog browser = new WPFFolderBrowser.WPFFolderBrowserDialog(headertext);
            // A cancelled dialog leaves the result as an empty string.
            if (browser.ShowDialog().Value)
                folderpath = browser.FileName;

            browser = null;

            // Brings the window containing dp to the foreground once the dialog has closed.
            FindParentWindow(dp).Activate();
            return folderpath;
        }

        public static void ShowMessageBoxErrorTranslated(string content, string header)
        {
            // Both keys get the assembly resource prefix. For example, content "DbError" is looked
            // up as "Garvedex.Environment:Strings:DbError".
            MessageBox.Show(LanguageHelper.Translate("Garvedex.Environment:Strings:" + content), LanguageHelper.Translate("Garvedex.Environment:Strings:" + header), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Same key lookup as the two-argument overload; appendix is added untranslated after a
        /// space and a newline, for example a translated error line followed by an exception
        /// message.
        /// </summary>
        public static void ShowMessageBoxErrorTranslated(string content, string header, string appendix)
        {
            MessageBox.Show(LanguageHelper.Translate("Garvedex.Environment:Strings:" + content) + " \n" + appendix, LanguageHelper.Translate("Garvedex.Environment:Strings:" + header), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void ShowMessageBoxSuccess(string message = "Success")
        {
            // These keys get no assembly prefix, and with no argument "Success" is the key for
            // both body and caption.
            MessageBox.Show(LanguageHelper.Translate(message), LanguageHelper.Translate("Success"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Walks the BaseType chain from derived and compares each type with basedType, so Button
        /// against Control passes through ButtonBase and ContentControl before matching.
        /// </summary>
        public static bool isDerivedFromBase(System.Type derived, System.Type basedType)
        {
            // Comes before the object check, so a basedType of object matches every class type.
            if (derived == basedType)
                return true;

            if (derived == typeof(object))
                return false;

            return isDerivedFromBase(derived.BaseType, basedType);
        }
    }
}
