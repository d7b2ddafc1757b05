/*
 * Searches the WPF visual tree below an element depth-first. It looks either for the first element
 * of a given type or for the first FrameworkElement of a given type with a given name. Only visual
 * children are walked, and a search returns null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
  public static class VisualTreeWalker
  {
    /// <summary>
    /// Pre-order search: each child is tested before its descendants, and later siblings are
    /// reached only after the earlier child's whole subtree is searched. obj itself is not tested.
    /// </summary>
    public static T FindFirstVisualChild<T>(DependencyObject obj) where T : DependencyObject
    {
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
      {
        DependencyObject child = VisualTreeHelper.GetChild(obj, i);
        if (child != null && child is T)
        {
          return (T)child;
        }

        T childItem = FindFirstVisualChild<T>(child);
        if (childItem != null)
        {
          return childItem;
        }
      }

      return null;
    }

    /// <summary>
    /// Unlike the child search, this returns obj itself when it already has type T.
    /// </summary>
    public static T FindFirstVisual<T>(DependencyObject obj) where T : DependencyObject
    {
      if (obj is T)
      {
        return (T)obj;
      }

      return FindFirstVisualChild<T>(obj);
    }

    /// <summary>Find a child in the Visual Tree, given a name.</summary>
    /// <param name="name">Name of the control to find.</param>
    /// <param name="reference">Reference object, from which search should start.</param>
    /// <returns>The instance of the control, or null if it was not found.</returns>
    public static FrameworkElement FindName(string name, DependencyObject reference)
    {
      return FindName<FrameworkElement>(name, reference);
    }

    public static T FindName<T>(string name, DependencyObject reference) where T : FrameworkElement
    {
      // An empty name is rejected with ArgumentNullException, the same as null.
      if (string.IsNullOrEmpty(name))
      {
        throw new System.ArgumentNullException("name");
      }

      if (reference == null)
      {
        throw new System.ArgumentNullException("reference");
      }

      return FindNameInternal<T>(name, reference);
    }

    private static T FindNameInternal<T>(string name, DependencyObject reference) where T : FrameworkElement
    {
      foreach (DependencyObject child in GetChildren(reference))
      {
        T match = child as T;
        // Name is compared with ordinary string equality, so case matters; the reference element
        // itself is never matched, only its descendants.
        if (match != null && match.Name == name)
        {
          return match;
        }

        match = FindNameInternal<T>(name, child);
        if (match != null)
        {
          return match;
        }
      }

      return null;
    }

    private static IEnumerable<DependencyObject> GetChildren(DependencyObject reference)
    {
      // The child count is read once before the loop.
      int childCount = VisualTreeHelper.GetChildrenCount(reference);
      for (int i = 0; i < childCount; ++i)
      {
        yield return VisualTreeHelper.GetChild(reference, i);
      }
    }
  }
}
