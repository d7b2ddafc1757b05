using System;
using Brimerel.TriPlusII.DataObjects;
using System.Drawing;
using Brimerel.GCMS.Controls;

namespace Brimerel.TriPlusII.Controls
{
    /// <summary>
    /// Contains utility methods for configuration methods.
    /// </summary>
    public class MethodConfigurationUtility
    {
        /// <summary>
        /// Rebuilds the list in a fixed order: the default module in black, each available module
        /// in blue, then the current module in red only if no earlier entry matched its identifier.
        /// </summary>
        public static void SetupCombobox(ref ColoredComboBox comboBox, Module defaultModule, Module curModule, Module[] moduleList)
        {
            comboBox.ClearItems();
            bool curModuleIsFound = false;

            ColoredListBoxItem comboBoxItemToSelectLater = null;
            //Add defaultModule as the first item in the combobox.
            comboBoxItemToSelectLater = CreateComboBoxItem(defaultModule, Color.Black);
            comboBox.AddItem(comboBoxItemToSelectLater);
            // Identifiers match ignoring case, so "ab" and "AB" count as the same module and the
            // red entry is not added.
            if (String.Compare(comboBoxItemToSelectLater.Text, curModule.ModuleID(), true) == 0)
                curModuleIsFound = true;

            //Add available modules as items to the combobox.
            foreach (Module module in moduleList)
            {
                comboBoxItemToSelectLater = CreateComboBoxItem(module, Color.Blue);
                comboBox.AddItem(comboBoxItemToSelectLater);
                // A duplicate identifier in moduleList still adds its own blue entry; only the red
                // fallback depends on a match.
                if (String.Compare(module.ModuleID(), curModule.ModuleID(), true) == 0)
                    curModuleIsFound = true;
            }

            // Nothing here selects an item, so the last entry added is not made current.
            if (!curModuleIsFound)
            {
                comboBoxItemToSelectLater = CreateComboBoxItem(curModule, Color.Red);
                comboBox.AddItem(comboBoxItemToSelectLater);
            }
        }

        /// <summary>
        /// Creates a new combobox item for the specified module.
        /// </summary>
        /// <param name="module"> The module object containing the data for the module item.</param>
        /// <param name="color">The color the text will be set to.</param>
        /// <returns>A new combobox item for the specified module.</returns>
        public static ColoredListBoxItem CreateComboBoxItem(Module module, Color color)
        {
            ColoredListBoxItem item = new ColoredListBoxItem();
            item.Text = module.ModuleID();
            item.Color = color;
            // Tag keeps the module so a selection can be mapped back to it.
            item.Tag = module;

            return item;
        }
    }
}
