/*
 * Builds an editable list of parameter rows from a screen model and writes the user's changes back
 * to it. CreateView calls CreateParameterView, which filters the model's parameters and adds one
 * row per parameter, or three rows for a Vector and six for a Cuboid, choosing the row type from
 * the parameter's value type. Property-change notifications from the model are passed to the UI
 * thread with BeginInvoke, where they rebuild the list, switch rows between read-only and
 * writable, or cancel an open edit. Each row carries its parameter in DataObject. The edit
 * handlers read it back, build the new value and pass it to SaveChangedParameter, and the numeric,
 * vector and cuboid handlers also set the model's IsInEditMode flag as editing starts and
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    /// <summary>
    /// This view is for parameter editing. It supports options for different data types.
    /// </summary>
    public class ParameterEditScreenViewBase : ApplicationScreenViewBase
    {
        #region Fields

        /// <summary>
        /// Shared formatter instances. GetFloatingPointFormatter returns one of the two precision
        /// formatters for unit-carrying double rows, and plain numeric rows use numberFormatter.
        /// The vector and cuboid views create their own instances per call instead of using these.
        /// </summary>
        private readonly RelativePrecisionNumberFormatter relativeNumberFormatter = new RelativePrecisionNumberFormatter();
        private readonly AbsolutePrecisionNumberFormatter absoluteNumberFormatter = new AbsolutePrecisionNumberFormatter();
        /// <summary>
        /// Used for every numeric row that is not a double with a unit, for example an int
        /// parameter or a unitless double.
        /// </summary>
        private readonly NumberFormatter numberFormatter = new NumberFormatter();

        #endregion

        #region Construction and Disposal

        /// <summary>
        /// The constructor restores the controls and sets visual properties.
        /// </summary>
        public ParameterEditScreenViewBase()
        {
            // Must run first because it creates parameterList. The font assignment below would
            // dereference a null field if this came later.
            InitializeComponent();

            UseScreenControlNavigation = false;

            // Set font
            this.parameterList.Font = DefaultFontRegular;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Gets the view model interface.
        /// </summary>
        public ParameterEditScreenModelBase ParameterEditScreenModel
        {
            // Yields null when no model is attached or the model is of another type. Almost every
            // member below dereferences it directly, so a ParameterEditScreenModelBase must be
            // attached before the list is built or any handler fires.
            get { return ScreenModel as ParameterEditScreenModelBase; }
        }
        #endregion

        #region Event handling

        /// <summary>
        /// See <see cref="ScreenViewBase.HandlePropertyChanged"/>. This method reacts on the following view model property changes:<br/>
        /// - The list of parameters changed, in this case refresh the list.<br/>
        /// - The 'CanBeEdited' flag changed, this means the edit mode has been switched. In this case, update the 'ReadOnly' flag of
        ///   all items in the list and select the first item if possible.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every branch defers its work through BeginInvoke. The notification may therefore
            // come from any thread while the list is only touched on the control's own thread. The
            // queued work runs after this handler has returned, so it sees the model's state at
            // that later moment.
            if (e.PropertyName.Equals("Parameters"))
            {
                // Rebuilds every row from scratch and then tries to restore the previous selection
                // by caption.
                BeginInvoke(new Action(RefreshList));
            }
            else if (e.PropertyName.Equals("CanBeEdited"))
            {
                BeginInvoke(new Action(() =>
                                       {
                                           // Switch mode to read-only or writable
                                           foreach (FormattedListViewItem item in parameterList.Items)
                                           {
                                               IParameter param = item.DataObject as IParameter;
                                               // For a row holding a parameter on a mutable model,
                                               // the row is read-only when editing is switched off
                                               // or the parameter's description is read-only. This
                                               // is the same rule CreateParameterView applies when
                                               // it builds rows. For example, CanBeEdited true with
                                               // a read-only description still gives a read-only
                                               // row.
                                               if (param != null && !ParameterEditScreenModel.IsImmutable)
                                               {
                                                   // Disable editing of parameters that are immutable
                                                   item.IsReadOnly = !ParameterEditScreenModel.CanBeEdited || param.ParameterDescription.IsReadOnly;
                                               }
                                               else
                                               {
                                                   // Rows that carry no IParameter, or any row on an
                                                   // immutable model, take only the model-wide state.
                                                   // An immutable model makes every row read-only
                                                   // regardless of CanBeEdited.
                                                   item.IsReadOnly = ParameterEditScreenModel.IsImmutable || !ParameterEditScreenModel.CanBeEdited;
                                               }
                                           }

                                           // Set to first entry
                                           if (parameterList.Count > 0)
                                           {
                                               // Each mode switch moves the selection back to the
                                               // top row, so the user's previous position is not
                                               // kept here.
                                               parameterList.SelectedIndex = 0;
                                           }
                                       }));
            }
            else if (e.PropertyName.Equals("ParameterEditCancelled"))
            {
                this.BeginInvoke(
                    new Action(() =>
                               {
                                   // Only the currently selected row is considered. A row is
                                   // cancelled only if it is a parameter row that is mid-edit, and
                                   // other rows and non-editing rows are left alone.
                                   ParameterFormattedListViewItem item = parameterList.SelectedItem as ParameterFormattedListViewItem;
                                   if (item != null && item.IsEditing)
                                   {
                                       item.CancelEdit();
                                   }
                               }));
            }
        }
        #endregion

        /// <summary>
        /// Virtual method to create the parameter view. Finds matching parameters and adds view items.
        /// </summary>
        protected virtual void CreateView()
        {
            // Overridable entry point that RefreshList calls after clearing the list. Derived
            // views can replace it to add rows in another order or add extra rows, using
            // ParameterList and the protected CreateParameterView overload.
            CreateParameterView();
        }

        /// <summary>
        /// Create the default parameter view
        /// </summary>
        protected virtual void CreateParameterView()
        {
            IEnumerable<string> filter = ParameterEditScreenModel.ParameterFilter;
            // ParameterFilter acts as an exclusion list: a parameter is kept only if its Name
            // equals no filter entry, so an empty filter keeps all. string.Equals is ordinal and
            // case-sensitive, so the filter {"Speed"} drops "Speed" but keeps "speed". Where is
            // lazy, so the filter is evaluated while the overload below iterates.
            IEnumerable<IParameter> parameters = ParameterEditScreenModel.Parameters.Where(p => filter.All(name => !name.Equals(p.Name)));
            CreateParameterView(parameters);
        }

        /// <summary>
        /// Rebuilds the whole list and reselects the row whose caption matches the one that was
        /// selected before. It falls back to the first row, or to no selection when the list ends
        /// up empty.
        /// </summary>
        private void RefreshList()
        {
            // The caption is captured before Clear discards the old rows, because the rebuilt rows
            // are new objects and only their captions can be compared. Null means nothing was
            // selected.
            String tmp = parameterList.SelectedItem != null ? parameterList.SelectedItem.Caption : null;
            // Paired with ResumeUpdates(true) at the end, so clearing, rebuilding and reselecting
            // all happen between these two calls.
            parameterList.SuspendUpdates();
            parameterList.Clear();

            // Goes through the virtual CreateView, so a derived view's row layout is used on every
            // refresh.
            CreateView();

            if (tmp != null)
            {
                int newIndex = 0;
                bool found = false;
                // Linear search for the first row with the same caption, so the first match wins
                // when captions repeat. For example, an old caption "Speed" with new rows "Accel",
                // "Speed" stops with newIndex 1.
                foreach (var element in parameterList.Items)
                {
                    if (element.Caption == tmp)
                    {
                        found = true;
                        break;
                    }
                    newIndex++;
                }
                // When no row matched, newIndex has run past the last row and found is false, so
                // the selection falls back to index 0.
                if (parameterList.Count > 0)
                {
                    parameterList.SelectedIndex = found ? newIndex : 0;
                }
                else
                {
                    // The list came back empty, and -1 selects nothing.
                    parameterList.SelectedIndex = -1;
                }
            }
            else if (parameterList.Count > 0)
            {
                // Set to first entry
                parameterList.SelectedIndex = 0;
            }

            // Closes the bracket opened by SuspendUpdates. It must run on every path through this
            // method, including the empty-list one.
            parameterList.ResumeUpdates(true);
        }

        /// <summary>
        /// Creates a parameter edit view for a given parameter list.
        /// </summary>
        /// <param name="parameters">The parameter list</param>
        protected void CreateParameterView(IEnumerable<IParameter> parameters)
        {
            // Without a model there is nothing to read, so no rows are added. The check is on
            // ScreenModel itself, not on the cast ParameterEditScreenModel.
            if (ScreenModel == null)
            {
                return;
            }

            // Iterate all parameters
            foreach (IParameter parameter in parameters)
            {
                // An immutable model makes every row read-only. Otherwise a row is read-only when
                // the model cannot be edited or the parameter's own description is read-only.
                bool isReadOnly = ParameterEditScreenModel.IsImmutable;
                if (!isReadOnly)
                {
                    // Disable editing of parameters that are immutable
                    isReadOnly = !ParameterEditScreenModel.CanBeEdited || parameter.ParameterDescription.IsReadOnly;
                }

                // Create appropriate view for value type
                if (parameter.ParameterDescription.ValueType == typeof(Vector))
                {
                    // The value-type tests run in this order and the first match wins. A parameter
                    // flagged as an enumeration therefore becomes a dropdown row even if its value
                    // type is bool or string, because IsEnumeration is tested before those two
                    // types.
                    CreateVectorView(parameter, isReadOnly);
                }
                else if (parameter.ParameterDescription.ValueType == typeof(Cuboid))
                {
                    CreateCuboidView(parameter, isReadOnly);
                }
                else if (parameter.ParameterDescription.ValueType == typeof(MachineObjectReference))
                {
                    // MachineObjectReferences can be treated as enumerations which is done here
                    EnumListViewItem item = new EnumListViewItem();
                    // Every row keeps its parameter in DataObject. The edit and selection handlers
                    // read it back from there to know which parameter to save or select.
                    item.DataObject = parameter;
                    item.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
                    // Reference rows save through HandleEnumParameterEdited, which gives derived
                    // views the HandleCustomEnumParameterEdited hook first.
                    item.EditModeChanged += HandleEnumParameterEdited;
                    item.SelectionChanged += HandleSelectionChanged;
                    item.IsReadOnly = isReadOnly;

                    // Added before any object option, so the null choice appears at the top of the
                    // list when the description allows none.
                    if (parameter.ParameterDescription.EnumValues.IsNoneAllowed)
                    {
                        item.AddOption(null, TerminalResources.FieldContent_NullReference);
                    }

                    // The cast requires the parameter to be a Parameter<MachineObjectReference>,
                    // and any other type throws InvalidCastException. ToArray materialises the
                    // matches because they are read twice, once by HasNameClash and once to build
                    // options.
                    MachineObjectReference[] matchingMachineObjects =
                        ParameterEditScreenModel.GetMatchingMachineObjects(
                            (Parameter<MachineObjectReference>)parameter).ToArray();
                    // When HasNameClash reports true, each option also carries its resolved parent
                    // name so entries with the same ObjectName can be told apart.
                    if (ParameterEditScreenModelBase.HasNameClash(matchingMachineObjects))
                    {
                        List<Tuple> machineObjectTuples = new List<Tuple>();
                        foreach (MachineObjectReference machineObject in matchingMachineObjects)
                        {
                            // Tuple is a value type here, since its fields are assigned on an
                            // unassigned local. Each Add stores a copy, so reusing the local on
                            // the next loop pass does not affect earlier entries.
                            Tuple tuple;
                            tuple.Option = machineObject;
                            tuple.OptionDescription = machineObject.ObjectName;
                            tuple.ParentName = ParameterEditScreenModel.TryResolveParentName(machineObject);
                            machineObjectTuples.Add(tuple);
                        }
                        // Sorted by parent name, then by object name. A null parent sorts as the
                        // empty string and comes first. For example, two "Gripper" objects under
                        // "Cell2" and "Cell1" are listed Cell1's first, then Cell2's.
                        machineObjectTuples = new List<Tuple>(machineObjectTuples.
                                                                  OrderBy(option =>
                                                                          option.ParentName == null
                                                                              ? string.Empty
                                                                              : option.ParentName.ToString()).
                                                                  ThenBy(
                                                                      option =>
                                                                      option.
                                                                          OptionDescription));
                        item.AddOptions(machineObjectTuples);
                    }
                    else
                    {
                        // Without a name clash, plain object names are used in the order the model
                        // returned them.
                        foreach (MachineObjectReference machineObject in matchingMachineObjects)
                        {
                            item.AddOption(machineObject, machineObject.ObjectName);
                        }
                    }

                    // Assigned only after every option has been added, so the current value can be
                    // matched against the complete option set.
                    item.SelectedValue = parameter.Value;

                    parameterList.AddItem(item);
                }
                else if (parameter.ParameterDescription.IsEnumeration)
                {
                    // Numeric types with specified enumeration
                    EnumListViewItem item = new EnumListViewItem();
                    item.DataObject = parameter;
                    item.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
                    item.EditModeChanged += HandleEnumParameterEdited;
                    item.SelectionChanged += HandleSelectionChanged;
                    item.IsReadOnly = isReadOnly;
                    // One option per declared enum value, keeping the description's index order.
                    // Each option name is passed through FormattingHelper.TrimString with a limit
                    // of 32.
                    for (int i = 0; i < parameter.ParameterDescription.EnumValues.Count; i++)
                    {
                        item.AddOption(parameter.ParameterDescription.EnumValues.GetEnumValue(i),
                            FormattingHelper.TrimString(parameter.ParameterDescription.EnumValues.GetEnumOptionName(i), 32));
                    }
                    item.SelectedValue = parameter.Value;
                    parameterList.AddItem(item);
                }
                else if (parameter.ParameterDescription.ValueType == typeof(bool))
                {
                    // Bool
                    CheckListViewItem item = new CheckListViewItem();
                    item.DataObject = parameter;
                    item.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
                    // Convert.ToBoolean with the invariant culture turns a null value into false
                    // and parses "True" or "False" strings independently of the UI language.
                    item.Value = Convert.ToBoolean(parameter.Value, CultureInfo.InvariantCulture);
                    // Check rows save on Click rather than on EditModeChanged. They have no edit
                    // mode, so the model's IsInEditMode is never touched for them.
                    item.Click += HandleBoolParameterEdited;
                    item.SelectionChanged += HandleSelectionChanged;
                    item.IsReadOnly = isReadOnly;
                    parameterList.AddItem(item);
                }
                else if (parameter.ParameterDescription.ValueType == typeof(string))
                {
                    // Strings
                    TextListViewItem item = new TextListViewItem();
                    item.DataObject = parameter;
                    item.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
                    // Convert.ToString yields an empty string for a null value, so the text row
                    // never starts with null.
                    item.Value = Convert.ToString(parameter.Value, CultureInfo.InvariantCulture);
                    item.SelectionChanged += HandleSelectionChanged;
                    item.IsReadOnly = isReadOnly;
                    // The handler ignores clicks while the item is read-only, so clicking it then opens no dialog.
                    item.Click += HandleStringParameterEdited;

                    parameterList.AddItem(item);
                }
                else
                {
                    // Default numeric types
                    NumericListViewItem item = new NumericListViewItem();
                    item.DataObject = parameter;
                    item.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
                    item.EditModeChanged += HandleNumericParameterEdited;
                    item.SelectionChanged += HandleSelectionChanged;
                    item.IsReadOnly = isReadOnly;

                    // The row receives unit, step size, bounds and current value, all converted to
                    // double. An int parameter of 5 therefore shows 5.0 internally, and rounding
                    // back happens only when the edit is saved.
                    item.Unit = parameter.ParameterDescription.Unit;
                    item.IncrementValue = Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture);
                    // Without HasBounds the full double range is used, so the row is effectively
                    // unbounded. With bounds, the description's MinValue and MaxValue are
                    // converted from whatever numeric type they hold.
                    item.MinValue = Convert.ToDouble((parameter.ParameterDescription.HasBounds) ? parameter.ParameterDescription.MinValue : double.MinValue, CultureInfo.InvariantCulture);
                    item.MaxValue = Convert.ToDouble((parameter.ParameterDescription.HasBounds) ? parameter.ParameterDescription.MaxValue : double.MaxValue, CultureInfo.InvariantCulture);
                    item.Value = Convert.ToDouble(parameter.Value, CultureInfo.InvariantCulture);

                    // Only doubles with a unit get a precision formatter. An int with a unit, or
                    // any unitless value, uses the shared numberFormatter.
                    if (parameter.ParameterDescription.HasUnit && (parameter.ParameterDescription.ValueType == typeof(double)))
                    {
                        // A flag test. RelativePrecision is true only when the
                        // UseRelativePrecision bit is set in Attributes, whatever other bits are
                        // present.
                        if ((parameter.ParameterDescription.Attributes & ParameterAttributes.UseRelativePrecision) == ParameterAttributes.UseRelativePrecision)
                        {
                            item.RelativePrecision = true;
                        }
                        else
                        {
                            item.RelativePrecision = false;
                        }
                        // Goes through the virtual GetFloatingPointFormatter, so a derived view
                        // can substitute its own formatter for both precision modes.
                        item.Formatter = GetFloatingPointFormatter(item.RelativePrecision);
                    }
                    else
                    {
                        item.Formatter = numberFormatter;
                    }

                    parameterList.AddItem(item);
                }
            }
        }

        /// <summary>
        /// Get a number formatter for floating point values.
        /// </summary>
        /// <param name="relativePrecision">True, if the number should be displayed with relative precision, else false</param>
        /// <returns>Th number formatter</returns>
        protected virtual IValueFormatter GetFloatingPointFormatter(bool relativePrecision)
        {
            // Returns one of two shared instances, so all relative-precision rows share one
            // formatter and all absolute-precision rows share the other.
            if (relativePrecision)
            {
                return relativeNumberFormatter;
            }
            
            return absoluteNumberFormatter;
        }

        /// <summary>
        /// Creates the view items for a vector parameter.
        /// </summary>
        /// <param name="parameter">The vector parameter object</param>
        /// <param name="isReadOnly">The read-only flag</param>
        private void CreateVectorView(IParameter parameter, bool isReadOnly)
        {
            // Uses the same formatter choice as the plain numeric row, but without the double
            // check, since vector components are always doubles. The chosen formatter is shared by
            // the three axis rows of this one parameter.
            bool relativePrecision = false;
            IValueFormatter formatter;
            RelativePrecisionNumberFormatter relativePrecisionFormatter = new RelativePrecisionNumberFormatter();
            AbsolutePrecisionNumberFormatter absolutePrecisionFormatter = new AbsolutePrecisionNumberFormatter();
            NumberFormatter defaultFormatter = new NumberFormatter();
            if (parameter.ParameterDescription.HasUnit)
            {
                if ((parameter.ParameterDescription.Attributes & ParameterAttributes.UseRelativePrecision) ==
                    ParameterAttributes.UseRelativePrecision)
                {
                    relativePrecision = true;
                    formatter = relativePrecisionFormatter;
                }
                else
                {
                    formatter = absolutePrecisionFormatter;
                }
            }
            else
            {
                formatter = defaultFormatter;
            }
            // Each axis caption is the display name passed through TrimString with a limit of 15,
            // plus " X", " Y" or " Z".
            string parameterDisplayName = ParameterEditScreenModel.GetParameterDisplayName(parameter);

            // X
            NumericListViewItem itemX = new NumericListViewItem
                                        {
                                            Formatter = formatter,
                                            DataObject = parameter,
                                            Caption =
                                                FormattingHelper.TrimString(parameterDisplayName, 15) + " X",
                                        };
            // The cast requires Value to be a Vector. It is read again before each axis row,
            // always from the same parameter.
            Vector vector = (Vector)parameter.Value;
            // The three rows share one DataObject, so the first character of Tag is the only thing
            // telling HandleVectorParameterEdited which axis changed. For example, "x" plus a
            // parameter named "Offset" gives "xOffset".
            itemX.Tag = "x" + parameter.Name;
            // With bounds, each axis takes its limits from the matching component of the MinValue
            // and MaxValue vectors. Without bounds, the full double range is used.
            itemX.MinValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MinValue
                                 : ((Vector) parameter.ParameterDescription.MinValue).X;
            itemX.MaxValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MaxValue
                                 : ((Vector) parameter.ParameterDescription.MaxValue).X;
            // Read whether or not HasBounds is set, so IncrementValue must always hold a Vector
            // for vector parameters.
            itemX.IncrementValue = ((Vector)parameter.ParameterDescription.IncrementValue).X;
            itemX.Unit = parameter.ParameterDescription.Unit;
            itemX.RelativePrecision = relativePrecision;
            itemX.Value = vector.X;
            // Each axis row reports edit start and end to HandleVectorParameterEdited, which
            // rebuilds the whole vector around the changed component.
            itemX.EditModeChanged += HandleVectorParameterEdited;
            itemX.SelectionChanged += HandleSelectionChanged;
            itemX.IsReadOnly = isReadOnly;
            parameterList.AddItem(itemX);

            // Y
            NumericListViewItem itemY = new NumericListViewItem
            {
                Formatter = formatter,
                DataObject = parameter,
                Caption =
                    FormattingHelper.TrimString(parameterDisplayName, 15) + " Y",
            };
            vector = (Vector)parameter.Value;
            itemY.Tag = "y" + parameter.Name;
            itemY.MinValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MinValue
                                 : ((Vector) parameter.ParameterDescription.MinValue).Y;
            itemY.MaxValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MaxValue
                                 : ((Vector) parameter.ParameterDescription.MaxValue).Y;
            itemY.IncrementValue = ((Vector)parameter.ParameterDescription.IncrementValue).Y;
            itemY.Unit = parameter.ParameterDescription.Unit;
            itemY.RelativePrecision = relativePrecision;
            itemY.Value = vector.Y;
            itemY.EditModeChanged += HandleVectorParameterEdited;
            itemY.SelectionChanged += HandleSelectionChanged;
            itemY.IsReadOnly = isReadOnly;
            parameterList.AddItem(itemY);

            // Z
            NumericListViewItem itemZ = new NumericListViewItem
            {
                Formatter = formatter,
                DataObject = parameter,
                Caption =
                    FormattingHelper.TrimString(parameterDisplayName, 15) + " Z",
            };
            vector = (Vector)parameter.Value;
            itemZ.Tag = "z" + parameter.Name;
            itemZ.MinValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MinValue
                                 : ((Vector) parameter.ParameterDescription.MinValue).Z;
            itemZ.MaxValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MaxValue
                                 : ((Vector) parameter.ParameterDescription.MaxValue).Z;
            itemZ.IncrementValue = ((Vector)parameter.ParameterDescription.IncrementValue).Z;
            itemZ.Unit = parameter.ParameterDescription.Unit;
            itemZ.RelativePrecision = relativePrecision;
            itemZ.Value = vector.Z;
            itemZ.EditModeChanged += HandleVectorParameterEdited;
            itemZ.SelectionChanged += HandleSelectionChanged;
            itemZ.IsReadOnly = isReadOnly;
            parameterList.AddItem(itemZ);
        }

        /// <summary>
        /// Creates the view items for a cuboid parameter.
        /// </summary>
        /// <param name="parameter">The cuboid parameter object</param>
        /// <param name="isReadOnly">The read-only flag</param>
        private void CreateCuboidView(IParameter parameter, bool isReadOnly)
        {
            // Same formatter selection as CreateVectorView. One formatter is shared by all six
            // rows of this cuboid.
            bool relativePrecision = false;
            IValueFormatter formatter;
            RelativePrecisionNumberFormatter relativePrecisionFormatter = new RelativePrecisionNumberFormatter();
            AbsolutePrecisionNumberFormatter absolutePrecisionFormatter = new AbsolutePrecisionNumberFormatter();
            NumberFormatter defaultFormatter = new NumberFormatter();
            if (parameter.ParameterDescription.HasUnit)
            {
                if ((parameter.ParameterDescription.Attributes & ParameterAttributes.UseRelativePrecision) ==
                    ParameterAttributes.UseRelativePrecision)
                {
                    relativePrecision = true;
                    formatter = relativePrecisionFormatter;
                }
                else
                {
                    formatter = absolutePrecisionFormatter;
                }
            }
            else
            {
                formatter = defaultFormatter;
            }
            string parameterDisplayName = ParameterEditScreenModel.GetParameterDisplayName(parameter);

            // X
            NumericListViewItem itemX = new NumericListViewItem
                                        {
                                            Formatter = formatter,
                                            DataObject = parameter,
                                            Caption = FormattingHelper.TrimString(parameterDisplayName, 15) + " X",
                                        };
            // The "as" cast gives null when Value is not a Cuboid, and reading Origin below then
            // throws. Value must therefore hold a Cuboid.
            Cuboid cuboid = parameter.Value as Cuboid;
            // The first Tag character selects the field in HandleCuboidParameterEdited. Here "x",
            // "y" and "z" mean origin coordinates, and "w", "d" and "h" mean width, depth and
            // height.
            itemX.Tag = "x" + parameter.Name;
            // The origin rows take their limits from the Origin of the MinValue and MaxValue
            // cuboids.
            itemX.MinValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MinValue
                                 : ((Cuboid) parameter.ParameterDescription.MinValue).Origin.X;
            itemX.MaxValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MaxValue
                                 : ((Cuboid) parameter.ParameterDescription.MaxValue).Origin.X;
            // IncrementValue must hold a Cuboid even when the description has no bounds.
            itemX.IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Origin.X;
            itemX.Unit = parameter.ParameterDescription.Unit;
            itemX.RelativePrecision = relativePrecision;
            itemX.Value = cuboid.Origin.X;
            itemX.EditModeChanged += HandleCuboidParameterEdited;
            itemX.SelectionChanged += HandleSelectionChanged;
            itemX.IsReadOnly = isReadOnly;
            parameterList.AddItem(itemX);

            // Y
            NumericListViewItem itemY = new NumericListViewItem
                                        {
                                            Formatter = formatter,
                                            DataObject = parameter,
                                            Caption = FormattingHelper.TrimString(parameterDisplayName, 15) + " Y",
                                        };
            cuboid = parameter.Value as Cuboid;
            itemY.Tag = "y" + parameter.Name;
            itemY.MinValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MinValue
                                 : ((Cuboid) parameter.ParameterDescription.MinValue).Origin.Y;
            itemY.MaxValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MaxValue
                                 : ((Cuboid) parameter.ParameterDescription.MaxValue).Origin.Y;
            itemY.IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Origin.Y;
            itemY.Unit = parameter.ParameterDescription.Unit;
            itemY.RelativePrecision = relativePrecision;
            itemY.Value = cuboid.Origin.Y;
            itemY.EditModeChanged += HandleCuboidParameterEdited;
            itemY.SelectionChanged += HandleSelectionChanged;
            itemY.IsReadOnly = isReadOnly;
            parameterList.AddItem(itemY);

            // Z
            NumericListViewItem itemZ = new NumericListViewItem
                                        {
                                            Formatter = formatter,
                                            DataObject = parameter,
                                            Caption = FormattingHelper.TrimString(parameterDisplayName, 15) + " Z",
                                        };
            cuboid = parameter.Value as Cuboid;
            itemZ.Tag = "z" + parameter.Name;
            itemZ.MinValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MinValue
                                 : ((Cuboid) parameter.ParameterDescription.MinValue).Origin.Z;
            itemZ.MaxValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MaxValue
                                 : ((Cuboid) parameter.ParameterDescription.MaxValue).Origin.Z;
            itemZ.IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Origin.Z;
            itemZ.Unit = parameter.ParameterDescription.Unit;
            itemZ.RelativePrecision = relativePrecision;
            itemZ.Value = cuboid.Origin.Z;
            itemZ.EditModeChanged += HandleCuboidParameterEdited;
            itemZ.SelectionChanged += HandleSelectionChanged;
            itemZ.IsReadOnly = isReadOnly;
            parameterList.AddItem(itemZ);

            // W
            NumericListViewItem itemW = new NumericListViewItem
                                        {
                                            Formatter = formatter,
                                            DataObject = parameter,
                                            Caption = FormattingHelper.TrimString(parameterDisplayName, 15) + " W",
                                        };
            cuboid = parameter.Value as Cuboid;
            // The size rows take their limits and step from the Width, Depth and Height of the
            // bound and increment cuboids, not from their origins.
            itemW.Tag = "w" + parameter.Name;
            itemW.MinValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MinValue
                                 : ((Cuboid) parameter.ParameterDescription.MinValue).Width;
            itemW.MaxValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MaxValue
                                 : ((Cuboid) parameter.ParameterDescription.MaxValue).Width;
            // Like every other row in this view, the width step is read from the description
            // unconditionally.
            itemW.IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Width;
            itemW.Unit = parameter.ParameterDescription.Unit;
            itemW.RelativePrecision = relativePrecision;
            itemW.Value = cuboid.Width;
            itemW.EditModeChanged += HandleCuboidParameterEdited;
            itemW.SelectionChanged += HandleSelectionChanged;
            itemW.IsReadOnly = isReadOnly;
            parameterList.AddItem(itemW);

            // D
            NumericListViewItem itemD = new NumericListViewItem
                                        {
                                            Formatter = formatter,
                                            DataObject = parameter,
                                            Caption = FormattingHelper.TrimString(parameterDisplayName, 15) + " D",
                                        };
            cuboid = parameter.Value as Cuboid;
            itemD.Tag = "d" + parameter.Name;
            itemD.MinValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MinValue
                                 : ((Cuboid) parameter.ParameterDescription.MinValue).Depth;
            itemD.MaxValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MaxValue
                                 : ((Cuboid) parameter.ParameterDescription.MaxValue).Depth;
            itemD.IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Depth;
            itemD.Unit = parameter.ParameterDescription.Unit;
            itemD.RelativePrecision = relativePrecision;
            itemD.Value = cuboid.Depth;
            itemD.EditModeChanged += HandleCuboidParameterEdited;
            itemD.SelectionChanged += HandleSelectionChanged;
            itemD.IsReadOnly = isReadOnly;
            // After this row the parameter occupies six consecutive rows in the list, in the order
            // X, Y, Z, W, D, H.
            parameterList.AddItem(itemD);

            // H
            NumericListViewItem itemH = new NumericListViewItem
                                        {
                                            Formatter = formatter,
                                            DataObject = parameter,
                                            Caption = FormattingHelper.TrimString(parameterDisplayName, 15) + " H",
                                        };
            cuboid = parameter.Value as Cuboid;
            itemH.Tag = "h" + parameter.Name;
            itemH.MinValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MinValue
                                 : ((Cuboid) parameter.ParameterDescription.MinValue).Height;
            itemH.MaxValue = !parameter.ParameterDescription.HasBounds
                                 ? double.MaxValue
                                 : ((Cuboid) parameter.ParameterDescription.MaxValue).Height;
            itemH.IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Height;
            itemH.Unit = parameter.ParameterDescription.Unit;
            itemH.RelativePrecision = relativePrecision;
            itemH.Value = cuboid.Height;
            itemH.EditModeChanged += HandleCuboidParameterEdited;
            itemH.SelectionChanged += HandleSelectionChanged;
            itemH.IsReadOnly = isReadOnly;
            parameterList.AddItem(itemH);
        }

        /// <summary>
        /// Event handler which is called when string value should be changed.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void HandleStringParameterEdited(object sender, EventArgs e)
        {
            TextListViewItem item = sender as TextListViewItem;
            // Read-only items also raise Click, so they are ignored here.
            if (item != null && !item.IsReadOnly)
            {
                var param = item.DataObject as IParameter;

                // Captured once so the confirm action can return to the previous screen after this
                // handler has returned.
                var controller = ParameterEditScreenModel.Controller;
                // A fresh text dialog model is created per click, prefilled with the row's current
                // text.
                EnterTextScreenModel editTextScreen = new EnterTextScreenModel();
                editTextScreen.Text = item.Value;
                // The first lambda runs on confirmation. The two that follow are predicates handed
                // to GenericUserAction: one always returns true, and the other is true only while
                // the dialog is not in edit mode.
                var enterAction = new GenericUserAction("Save", TerminalResources.MenuItem_Ok, 
                    () =>
                    {
                        // The result type is checked with "as", so a dialog that produced no
                        // EnterTextScreenResult still closes but saves nothing.
                        var res = editTextScreen.ScreenResult as EnterTextScreenModel.EnterTextScreenResult;
                        // The dialog is closed before the save, so the save takes effect with this
                        // screen active again.
                        controller.ActivatePreviousScreen();
                        if ((res != null) && (param != null))
                        {
                            // The text is saved under the parameter name. This row's Value is not
                            // written here.
                            ParameterEditScreenModel.SaveChangedParameter(param.Name, res.Text);
                        }
                    },
                    () => { return true; },
                    () => { return !editTextScreen.IsInEditMode; });
                // Replaces the dialog's default action, so confirming runs the save logic above.
                editTextScreen.OverrideDefaultAction(enterAction);
                editTextScreen.Prompt = TerminalResources.Prompt_ChangeText;
                // Shown as a dialog screen over this one, which ActivatePreviousScreen later
                // returns to.
                ParameterEditScreenModel.Controller.ActivateDialogScreen(new EnterTextScreenView(), editTextScreen);
            }
        }
        
        /// <summary>
        /// Updates the view with the selected item.
        /// </summary>
        protected void HandleSelectionChanged(object sender, EventArgs e)
        {
            // Ignores deselection events and rows without a DataObject, so the model's
            // SelectedItem only ever changes to a newly selected parameter.
            var item = sender as FormattedListViewItem;
            if (item != null)
            {
                if (item.IsSelected && item.DataObject != null)
                {
                    // All axis rows of a vector or cuboid carry the same parameter, so moving
                    // between them reports the same object each time.
                    ParameterEditScreenModel.SelectedItem = item.DataObject;
                }
            }
        }

        /// <summary>
        /// Event handler which is called when a vector value should be changed.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">Not used</param>
        private void HandleVectorParameterEdited(object sender, EventArgs e)
        {
            NumericListViewItem item = sender as NumericListViewItem;
            if (item != null)
            {
                // The direct cast throws InvalidCastException unless DataObject is a
                // Parameter<Vector>. Only vector axis rows subscribe this handler.
                Parameter<Vector> param = (Parameter<Vector>) item.DataObject;

                // EditModeChanged fires both when editing starts and when it ends. IsEditing tells
                // the two apart, and only the end produces a save.
                if (!item.IsEditing)
                {
                    // Edit finished
                    String s = (String) item.Tag;
                    // An empty Tag yields ' ', which matches no case. The unchanged vector is then
                    // saved as is.
                    char axis = s.Length > 0 ? s[0] : ' ';

                    Vector original = param.Value;
                    Vector modified = original;
                    switch (axis)
                    {
                        case 'x':
                            // The vector is rebuilt with only the edited component replaced, using
                            // the unit from the description's Unit.SIUnit. For example, (1, 2, 3)
                            // with X edited to 5 becomes (5, 2, 3).
                            modified = new Vector(item.Value, original.Y, original.Z, ((IParameterDescription)param.Description).Unit.SIUnit);
                            break;
                        case 'y':
                            modified = new Vector(original.X, item.Value, original.Z, ((IParameterDescription)param.Description).Unit.SIUnit);
                            break;
                        case 'z':
                            modified = new Vector(original.X, original.Y, item.Value, ((IParameterDescription)param.Description).Unit.SIUnit);
                            break;
                    }

                    // The whole vector is saved under the parameter name, and then the model
                    // leaves edit mode. The save comes first in this handler.
                    ParameterEditScreenModel.SaveChangedParameter(param.Name, modified);

                    ParameterEditScreenModel.IsInEditMode = false;
                }
                else
                {
                    // Entering edit mode
                    ParameterEditScreenModel.IsInEditMode = true;    
                }
            }
        }

        /// <summary>
        /// Event handler which is called when a cuboid value should be changed.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">Not used</param>
        private void HandleCuboidParameterEdited(object sender, EventArgs e)
        {
            NumericListViewItem item = sender as NumericListViewItem;
            if (item != null)
            {
                // Requires DataObject to be a Parameter<Cuboid>, which holds for every row
                // CreateCuboidView adds.
                Parameter<Cuboid> param = (Parameter<Cuboid>) item.DataObject;

                if (!item.IsEditing)
                {
                    // Edit finished
                    String s = (String) item.Tag;
                    // The Tag letter selects which of the six fields is replaced. An empty Tag
                    // matches no case and saves the cuboid unchanged.
                    char axis = s.Length > 0 ? s[0] : ' ';

                    Cuboid original = param.Value;
                    Cuboid modified = original;
                    switch (axis)
                    {
                        case 'x':
                            // Origin edits rebuild the origin vector with the description's SI
                            // unit and keep width, depth and height. For example, origin (0, 0, 0)
                            // with Y edited to 4 becomes (0, 4, 0).
                            modified = new Cuboid(
                                new Vector(item.Value, original.Origin.Y, original.Origin.Z, ((IParameterDescription)param.Description).Unit.SIUnit),
                                original.Width, original.Depth, original.Height);
                            break;
                        case 'y':
                            modified = new Cuboid(
                                new Vector(original.Origin.X, item.Value, original.Origin.Z, ((IParameterDescription)param.Description).Unit.SIUnit),
                                original.Width, original.Depth, original.Height);
                            break;
                        case 'z':
                            modified = new Cuboid(
                                new Vector(original.Origin.X, original.Origin.Y, item.Value, ((IParameterDescription)param.Description).Unit.SIUnit),
                                original.Width, original.Depth, original.Height);
                            break;
                        case 'w':
                            // Size edits keep the origin object and replace one dimension, using
                            // the constructor order width, depth, height. For example, width 10
                            // edited to 12 gives Cuboid(origin, 12, depth, height).
                            modified = new Cuboid(original.Origin, item.Value, original.Depth, original.Height);
                            break;
                        case 'd':
                            modified = new Cuboid(original.Origin, original.Width, item.Value, original.Height);
                            break;
                        case 'h':
                            modified = new Cuboid(original.Origin, original.Width, original.Depth, item.Value);
                            break;
                    }

                    // As in the vector handler, the rebuilt value is saved before IsInEditMode is
                    // cleared.
                    ParameterEditScreenModel.SaveChangedParameter(param.Name, modified);

                    ParameterEditScreenModel.IsInEditMode = false;
                }
                else
                {
                    // Entering edit mode
                    ParameterEditScreenModel.IsInEditMode = true;    
                }
            }
        }

        /// <summary>
        /// Event handler which is called when a boolean value should be changed.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">Not used</param>
        private void HandleBoolParameterEdited(object sender, EventArgs e)
        {
            CheckListViewItem item = sender as CheckListViewItem;
            if (item != null)
            {
                // Saves the row's Value as it stands when Click is raised, on every click, with no
                // edit-mode bookkeeping.
                IParameter param = (IParameter) item.DataObject;

                // call SaveChangedParameter for each changed parameter
                ParameterEditScreenModel.SaveChangedParameter(param.Name, item.Value);
            }
        }

        /// <summary>
        /// Event handler which is called when a numeric value should be changed.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">Not used</param>
        private void HandleNumericParameterEdited(object sender, EditModeEventArgs e)
        {
            NumericListViewItem item = sender as NumericListViewItem;
            if (item != null)
            {
                // Requires DataObject to be an IParameter. The value type then decides how the
                // edited double is stored.
                IParameter param = (IParameter) item.DataObject;

                // Only int and double parameters are saved. A numeric row of any other value type
                // finishes editing with no save, and IsInEditMode left unchanged.
                if (!item.IsEditing)
                {
                    // Edit finished
                    if (param.ParameterDescription.ValueType == typeof(int))
                    {
                        // Convert.ToInt32 rounds to the nearest integer and sends halves to the
                        // even neighbour, so 2.5 saves as 2 and 3.5 saves as 4. A value outside
                        // the int range is clamped first.
                        int modified = TerminalHelper.ToInt32Clamped(item.Value);

                        // Here the model leaves edit mode before the save, the reverse of the
                        // vector and cuboid handlers.
                        ParameterEditScreenModel.IsInEditMode = false;
                        ParameterEditScreenModel.SaveChangedParameter(param.Name, modified);
                    }
                    else if (param.ParameterDescription.ValueType == typeof(double))
                    {
                        // Double values are saved exactly as the row holds them, with no rounding
                        // or clamping in this handler.
                        double modified = item.Value;

                        ParameterEditScreenModel.IsInEditMode = false;
                        ParameterEditScreenModel.SaveChangedParameter(param.Name, modified);
                    }
                }
                else
                {
                    // Entering edit mode
                    if (param.ParameterDescription.ValueType == typeof(int) ||
                        param.ParameterDescription.ValueType == typeof(double))
                    {
                        // The model enters edit mode only for the two value types that the
                        // finishing branch can save.
                        ParameterEditScreenModel.IsInEditMode = true;    
                    }
                }
            }
        }

        /// <summary>
        /// Event handler which is called when an enum based value should be changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Not used</param>
        private void HandleEnumParameterEdited(object sender, EventArgs e)
        {
            EnumListViewItem item = sender as EnumListViewItem;
            if (item != null)
            {
                // A derived view gets the first chance at every enum edit event. Returning true
                // skips the default save entirely, including on edit end.
                if (!HandleCustomEnumParameterEdited(sender, e))
                {
                    if (!item.IsEditing)
                    {
                        // Edit finished
                        IParameter param = (IParameter)item.DataObject;
                        // Saved only when editing ends. For reference rows the value may be null
                        // when the none option was chosen. This handler never changes
                        // IsInEditMode.
                        ParameterEditScreenModel.SaveChangedParameter(param.Name, item.SelectedValue);
                    }
                }
            }
        }

        /// <summary>
        /// Virtual method to overwrite default enumeration parameter handling.
        /// </summary>
        /// <returns>True, if enum parameter event has been handled, else false.</returns>
        public virtual bool HandleCustomEnumParameterEdited(object sender, EventArgs e)
        {
            // The default handles nothing, so the base save path always runs unless a derived view
            // overrides this.
            return false;
        }

        /// <summary>
        /// Returns the parameter list.
        /// </summary>
        protected FormattedListView ParameterList
        {
            // Gives derived views access to the list, for example to add their own rows from a
            // CreateView override.
            get { return parameterList; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not from a finalizer,
            // and the base class cleanup always runs afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Restores the controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterEditScreenViewBase));
            this.parameterList = new Telbezo.Palplus.LocalTerminal.CustomControls.FormattedListView();
            this.SuspendLayout();
            // 
            // parameterList
            // 
            resources.ApplyResources(this.parameterList, "parameterList");
            this.parameterList.BackColor = System.Drawing.SystemColors.Window;
            this.parameterList.DrawGrid = true;
            this.parameterList.ItemHeight = 24;
            this.parameterList.Name = "parameterList";
            this.parameterList.SelectedColor = System.Drawing.Color.LightBlue;
            this.parameterList.SelectedIndex = -1;
            this.parameterList.ShowBottomSeparator = false;
            this.parameterList.ShowTopSeparator = true;
            this.parameterList.TextMargin = 5;
            // 
            // ParameterEditScreenViewBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.parameterList);
            this.Name = "ParameterEditScreenViewBase";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        private IContainer components;

        /// <summary>
        /// Created in InitializeComponent. Every row this view builds is added to this list and
        /// removed again by RefreshList.
        /// </summary>
        private FormattedListView parameterList;
    }
}
