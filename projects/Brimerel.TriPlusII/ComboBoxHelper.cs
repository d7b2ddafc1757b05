/*
 * Fills a ColoredComboBox with modules sorted by ID, and selects an entry by its text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.GCMS.Controls;
using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII
{
    public static class ComboBoxHelper
    {
        public static void AddItemsToComboBox2017<T>(ref ColoredComboBox comboBox, List<T> modules) where T : Module
        {
            // Copies into a List<Module> because a List<T> cannot be passed where a List<Module>
            // is expected.
            var list = new List<Module>();
            foreach (var m in modules)
            {
                list.Add(m);
            }
            AddItemsToComboBox2017(ref comboBox, list); 
        }

        public static void AddItemsToComboBox2017(ref ColoredComboBox comboBox, List<Module> modules)
        {
            // The foreach casts every module to InjectorModule, so any other module type throws
            // InvalidCastException; each item shows the ID and carries the module in Tag.
            foreach (InjectorModule item in from it in modules orderby it.ID select it)
            {
                var cbItem = new ColoredListBoxItem
                {
                    Text = item.ID, 
                    Tag = item
                };
                comboBox.AddItem(cbItem);
            }
        }

        public static void SetSelectedIndex2017(ref ColoredComboBox comboBox, string value, int indexToSetIfValueDoesNotExist)
        {
            var found = -1;
            var idx = 0;

            foreach (ColoredListBoxItem item in comboBox.Items)
            {
                // Matching ignores case and takes the first hit. With no match, the fallback index
                // is used only when it lies within the item count; otherwise the selection stays
                // as it was, e.g. fallback 5 with 3 items changes nothing.
                if (string.Compare(item.Text, value, true) == 0)
                {
                    found = idx;
                    break;
                }
                idx++;
            }

            // value found 
            if (found != -1)
            {
                comboBox.SelectedIndex = found;
            }
                // value not found and specified index is valid 
            else if (indexToSetIfValueDoesNotExist >= 0 && indexToSetIfValueDoesNotExist < comboBox.Items.Count())
            {
                comboBox.SelectedIndex = indexToSetIfValueDoesNotExist;
            }
        }
    }
}
