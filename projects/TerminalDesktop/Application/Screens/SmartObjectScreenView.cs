/*
 * Shows a smart syringe or smart SPME on one screen: header labels give the product number, a
 * formatted info line, the user description and a not-mounted warning, and below them one flat
 * list holds link rows for child objects followed by one editable row per parameter. The displayed
 * object is resolved lazily from the ModuleScreenModel and cached in two fields. Screen model
 * property changes arrive in HandlePropertyChanged, which queues UI work with BeginInvoke; a
 * "Parameters" change runs RefreshList, which clears the list, rebuilds it through CreateView and
 * restores the selection by caption. Row edits flow back through handlers that build the new value
 * and pass it to ParameterEditScreenModel.SaveChangedParameter. Vector and Cuboid parameters
 * become one row per component, and the first letter of each row's Tag tells the handler which
 * component to replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.LocalTerminal.CustomControls;
using Telbezo.Palplus.LocalTerminal.UIFramework;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Resources;
using System.Globalization;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
	/// <summary>
	/// This class provides a generic screen model for the display of smart syringes or smart SPMEs.
	/// This means: Activatable parameters, non editable parameters and references to other MachineObjects
	/// are shown as a flat list.
	/// </summary>
	public class SmartObjectScreenView : ApplicationScreenViewBase
	{
		/// <summary>
		/// One instance of each formatter per view, shared by every double-valued row with a unit
		/// through GetFloatingPointFormatter; numberFormatter serves numeric rows that are unitless
		/// or not of type double.
		/// </summary>
		private readonly RelativePrecisionNumberFormatter relativeNumberFormatter = new RelativePrecisionNumberFormatter();
		private readonly AbsolutePrecisionNumberFormatter absoluteNumberFormatter = new AbsolutePrecisionNumberFormatter();
		private readonly NumberFormatter numberFormatter = new NumberFormatter();
		/// <summary>
		/// Cached smart object. ReloadSmartObject sets at most one of these two, because it returns
		/// as soon as a syringe resolves, and nothing in this class clears them afterwards.
		/// </summary>
		private SmartSyringe smartSyringe;
		private SmartSpme smartSpme;

		private IContainer components;
		/// <summary>
		/// Protected so derived views can reach the list; ParameterList exposes the same control.
		/// </summary>
		protected FormattedListView parameterList;
		private Label helpTextLabel;
		private Label ProductNumberLabel;
		private Label SyringeInfoLabel;
		private Label UserDescriptionLabel;
		private Label NotMountedWarningLabel;

		/// <summary>
		/// Fonts and rendering are set after InitializeComponent because that call creates the
		/// labels and list. UseCompatibleTextRendering makes the labels draw text with GDI+
		/// Graphics instead of GDI TextRenderer.
		/// </summary>
		public SmartObjectScreenView()
		{
			InitializeComponent();
			UseScreenControlNavigation = false;
			parameterList.Font = DefaultFontRegular;
			helpTextLabel.Font = DefaultFontRegular;
			ProductNumberLabel.Font = DefaultFontBold;
			SyringeInfoLabel.Font = DefaultFontRegular;
			UserDescriptionLabel.Font = DefaultFontRegular;
			NotMountedWarningLabel.Font = SmallDefaultFontRegular;
			NotMountedWarningLabel.ForeColor = Color.Red;

			ProductNumberLabel.UseCompatibleTextRendering = true;
			SyringeInfoLabel.UseCompatibleTextRendering = true;
			UserDescriptionLabel.UseCompatibleTextRendering = true;
			helpTextLabel.UseCompatibleTextRendering = true;
			NotMountedWarningLabel.UseCompatibleTextRendering = true;
		}

		/// <summary>
		/// Tries the syringe model first and the SPME model only if that yields null. When the
		/// screen model is not a ModuleScreenModel, both fields stay null and CreateView leaves the
		/// "-" placeholders in the header.
		/// </summary>
		private void ReloadSmartObject()
		{
			ModuleScreenModel screenModel = ScreenModel as ModuleScreenModel;

			if (screenModel == null)
				return;

			smartSyringe = screenModel.MachineObject.ToModelObject<SmartSyringe>();

			if (smartSyringe != null)
				return;

			smartSpme = screenModel.MachineObject.ToModelObject<SmartSpme>();
		}

		/// <summary>
		/// While smartSyringe is null, every read calls ReloadSmartObject again, so on an SPME
		/// screen each access repeats the syringe lookup and also refreshes smartSpme.
		/// </summary>
		private SmartSyringe SmartSyringe
		{
			get
			{
				if (smartSyringe == null)
					ReloadSmartObject();

				return smartSyringe;
			}
		}

		/// <summary>
		/// Once a syringe is cached, a read here still calls ReloadSmartObject while smartSpme is
		/// null, but that call returns after the syringe lookup succeeds, so this property stays
		/// null on syringe screens.
		/// </summary>
		private SmartSpme SmartSpme
		{
			get
			{
				if (smartSpme == null)
					ReloadSmartObject();

				return smartSpme;
			}
		}

		private static string ToUnitDisplayName(string unitSymbol)
		{
			return null;
		}

		/// <summary>
		/// Plain cast of ScreenModel that yields null for any other model type. Most methods below
		/// use it without a null check, so they rely on the screen model being a
		/// ParameterEditScreenModelBase.
		/// </summary>
		public ParameterEditScreenModelBase ParameterEditScreenModel
		{
			get
			{
				return ScreenModel as ParameterEditScreenModelBase;
			}
		}

		/// <summary>
		/// May be raised off the UI thread, so each branch queues its work with BeginInvoke; the
		/// controls change asynchronously, after this handler has returned. Property names that
		/// match no branch are ignored.
		/// </summary>
		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("InfoText")) return;

			if (e.PropertyName.Equals("HelpText"))
			{
				// The help text is read before queuing, so the label receives the value current
				// when the event fired, and null shows as an empty label.
				string helpText = ParameterEditScreenModel.HelpText ?? string.Empty;
				BeginInvoke(new Action(delegate
					{
						HelpTextLabel.Text = helpText;
					}));
			}
			else if (e.PropertyName.Equals("Parameters"))
			{
				// A parameter change rebuilds the whole list rather than patching rows.
				BeginInvoke(new Action(RefreshList));
			}
			else if (e.PropertyName.Equals("CanBeEdited"))
			{
				// Unlike a parameter change, this updates IsReadOnly on the rows already in the
				// list instead of rebuilding them.
				BeginInvoke(new Action(delegate
					{
						foreach (FormattedListViewItem item in ParameterList.Items)
						{
							IParameter parameter = item.DataObject as IParameter;
							// A parameter row is read-only when the screen is immutable, editing
							// is off or its description is read-only. Link rows follow CanBeEdited
							// alone.
							if (parameter != null)
							{
								item.IsReadOnly = ParameterEditScreenModel.IsImmutable || !ParameterEditScreenModel.CanBeEdited || parameter.ParameterDescription.IsReadOnly;
							}
							else
							{
								item.IsReadOnly = !ParameterEditScreenModel.CanBeEdited;
							}
						}
						// After the read-only update, the selection always jumps to the first row,
						// so the previously selected row is not kept.
						if (ParameterList.Count > 0)
						{
							ParameterList.SelectedIndex = 0;
						}
					}));
			}
			else if (e.PropertyName.Equals("ParameterEditCancelled"))
			{
				BeginInvoke(new Action(delegate
					{
						// Only a selected ParameterFormattedListViewItem that is currently editing
						// gets cancelled; any other selected row, or none, leaves this a no-op.
						var item = ParameterList.SelectedItem as ParameterFormattedListViewItem;
						if (item != null && item.IsEditing)
						{
							item.CancelEdit();
						}
					}));
			}
		}

		/// <summary>
		/// Resets the header to "-" placeholders, fills it from the syringe or else the SPME, then
		/// appends child link rows before parameter rows, so links always lead the list. It only
		/// adds rows; RefreshList clears the list before calling it.
		/// </summary>
		protected virtual void CreateView()
		{
			ProductNumberLabel.Text = "-";
			SyringeInfoLabel.Text = "-";
			UserDescriptionLabel.Text = "-";
			NotMountedWarningLabel.Text = string.Empty;

			// Each of these property reads may trigger ReloadSmartObject while the cached field is
			// null.
			if (SmartSyringe != null)
			{
				CreateSyringeView();
			}
			else if (SmartSpme != null)
			{
				CreateSpmeView();
			}
			CreateChildObjectView();
			CreateParameterView();
		}

		/// <summary>
		/// An unmounted syringe marks the screen model immutable before CreateView calls
		/// CreateParameterView, and that order is what makes every parameter row read-only. The
		/// mounted branch leaves IsImmutable unchanged.
		/// </summary>
		protected virtual void CreateSyringeView()
		{
			if (!SmartSyringe.IsMounted.ValueOrDefault)
			{
				ParameterEditScreenModel.IsImmutable = true;
				NotMountedWarningLabel.Text = TerminalResources.SmartSyringeNotMountedWarning;
				NotMountedWarningLabel.Visible = true;
			}
			else
			{
				NotMountedWarningLabel.Visible = false;
			}

			ProductNumberLabel.Text = SmartSyringe.ProductNumber.HasValue ? SmartSyringe.ProductNumber.ValueOrDefault : string.Empty;

			// Missing values become zero quantities or enum defaults, so string.Format always
			// receives five arguments; for example, a syringe without a needle length shows a zero
			// quantity in mm for it.
			Quantity eVol = SmartSyringe.SyringeVolume.HasValue ? SmartSyringe.SyringeVolume.QuantityValue : new Quantity(0, "mL");
			Quantity length = SmartSyringe.NeedleLength.HasValue ? SmartSyringe.NeedleLength.QuantityValue : new Quantity(0, "mm");
			PointStyle style = SmartSyringe.PointStyle.HasValue ? (PointStyle)SmartSyringe.PointStyle.ValueOrDefault : default(PointStyle);
			Quantity scale = SmartSyringe.ScaleLength.HasValue ? SmartSyringe.ScaleLength.QuantityValue : new Quantity(0, "mm");
			NeedleCoating coating = SmartSyringe.NeedleCoating.HasValue ? (NeedleCoating)SmartSyringe.NeedleCoating.ValueOrDefault : default(NeedleCoating);

			// The argument order volume, needle length, point style, scale length and coating must
			// match placeholders {0} to {4} of the resource string.
			SyringeInfoLabel.Text = string.Format(TerminalResources.InfoText_SmartSyringeInfo, eVol, length, style, scale, coating);

			string userDescriptionLine1 = SmartSyringe.UserDescription1.HasValue ? SmartSyringe.UserDescription1.ValueOrDefault : string.Empty;
			string userDescriptionLine2 = SmartSyringe.UserDescription2.HasValue ? SmartSyringe.UserDescription2.ValueOrDefault : string.Empty;
			// With both lines empty, an italic placeholder text is shown. Otherwise the lines are
			// joined with one space and trimmed, so line1 "A" and an empty line2 give "A " and
			// then "A".
			if (string.IsNullOrEmpty(userDescriptionLine1) && string.IsNullOrEmpty(userDescriptionLine2))
			{
				UserDescriptionLabel.Font = DefaultFontItalic;
				UserDescriptionLabel.Text = TerminalResources.InfoText_SmartSyringeNoUserDescription;
			}
			else
			{
				// The font is set back to regular because a rebuild reuses the same label, which a
				// previous pass may have left italic.
				UserDescriptionLabel.Font = DefaultFontRegular;
				UserDescriptionLabel.Text = string.Concat(userDescriptionLine1, " ", userDescriptionLine2).Trim();
			}
		}

		/// <summary>
		/// Follows the syringe view step by step and reuses the syringe not-mounted warning and
		/// no-description resource strings; the ordering rule for IsImmutable applies here too.
		/// </summary>
		protected virtual void CreateSpmeView()
		{
			if (!SmartSpme.IsMounted.ValueOrDefault)
			{
				ParameterEditScreenModel.IsImmutable = true;
				NotMountedWarningLabel.Text = TerminalResources.SmartSyringeNotMountedWarning;
				NotMountedWarningLabel.Visible = true;
			}
			else
			{
				NotMountedWarningLabel.Visible = false;
			}

			ProductNumberLabel.Text = SmartSpme.ProductNumber.HasValue ? SmartSpme.ProductNumber.ValueOrDefault : string.Empty;

			string outerPhase = SmartSpme.OuterPhase.HasValue ? SmartSpme.OuterPhase.ValueOrDefault : string.Empty;
			Quantity phaseLen = SmartSpme.PhaseLength.HasValue ? SmartSpme.PhaseLength.QuantityValue : new Quantity(0, "mL");

			string gauge = SmartSpme.Gauge.HasValue ? SmartSpme.Gauge.ValueOrDefault : string.Empty;
			Quantity needleOut = SmartSpme.NeedleOutDia.HasValue ? SmartSpme.NeedleOutDia.QuantityValue : new Quantity(0, "mm");

			// The arguments outer phase, phase length, gauge and needle outer diameter must match
			// placeholders {0} to {3} of the resource string.
			SyringeInfoLabel.Text =
				string.Format(TerminalResources.InfoText_SmartSpmeInfo, outerPhase, phaseLen, gauge, needleOut);

			string userDescriptionLine1 = SmartSpme.UserDescription1.HasValue ? SmartSpme.UserDescription1.ValueOrDefault : string.Empty;
			string userDescriptionLine2 = SmartSpme.UserDescription2.HasValue ? SmartSpme.UserDescription2.ValueOrDefault : string.Empty;
			if (string.IsNullOrEmpty(userDescriptionLine1) && string.IsNullOrEmpty(userDescriptionLine2))
			{
				UserDescriptionLabel.Font = DefaultFontItalic;
				UserDescriptionLabel.Text = TerminalResources.InfoText_SmartSyringeNoUserDescription;
			}
			else
			{
				UserDescriptionLabel.Font = DefaultFontRegular;
				// Same join-and-trim as the syringe view, so a single present line appears without
				// a stray space.
				UserDescriptionLabel.Text = (userDescriptionLine1 + " " + userDescriptionLine2).Trim();
			}
		}

		/// <summary>
		/// Drops every parameter whose Name exactly equals, case-sensitively, an entry of
		/// ParameterFilter; with an empty filter, All is true for each parameter and all are kept.
		/// The query is lazy and runs when the overload enumerates it.
		/// </summary>
		protected virtual void CreateParameterView()
		{
			var filter = ParameterEditScreenModel.ParameterFilter;
			var parameters =
				ParameterEditScreenModel.Parameters.Where(p => filter.All(name => !name.Equals(p.Name)));

			CreateParameterView(parameters);
		}

		/// <summary>
		/// Adds one link row per child reference, captioned with its ObjectName. Read-only depends
		/// on CanBeEdited alone, ignoring IsImmutable, matching the link-row rule in the
		/// CanBeEdited branch. No rows are added for other screen model types.
		/// </summary>
		private void CreateChildObjectView()
		{
			ModuleScreenModel screenModel = ScreenModel as ModuleScreenModel;

			if (screenModel != null)
			{
				foreach (MachineObjectReference childReference in screenModel.Children)
				{
					var listItem = new LinkListViewItem();
					listItem.DataObject = childReference;
					listItem.Caption =childReference.ObjectName;
					listItem.IsReadOnly = !screenModel.CanBeEdited;
					listItem.Click += HandleChildMachineObjectReferenceEntered;
					listItem.SelectionChanged += HandleSelectionChanged;
					ParameterList.AddItem(listItem);
				}
			}
		}

		/// <summary>
		/// Opens the referenced child through the ModuleScreenModel when a link row is clicked; a
		/// sender of any other type or a null reference does nothing.
		/// </summary>
		private void HandleChildMachineObjectReferenceEntered(object sender, EventArgs e)
		{
			LinkListViewItem linkListViewItem = sender as LinkListViewItem;

			if (linkListViewItem != null)
			{
				MachineObjectReference machineObjectReference = (MachineObjectReference)linkListViewItem.DataObject;

				if (machineObjectReference != null)
				{
					ModuleScreenModel screenModel = ScreenModel as ModuleScreenModel;
					screenModel.ShowChild(machineObjectReference);
				}
			}
		}

		/// <summary>
		/// Remembers the selected row by caption, rebuilds the list with updates suspended, then
		/// reselects the first row with that caption. For example, with rows A, B, C and B
		/// selected, a rebuild giving A, C finds no match and selects index 0; an empty list gets
		/// -1.
		/// </summary>
		private void RefreshList()
		{
			string selectedOptionCaption = ParameterList.SelectedItem != null ? ParameterList.SelectedItem.Caption : null;

			ParameterList.SuspendUpdates();
			ParameterList.Clear();
			CreateView();

			if (selectedOptionCaption != null)
			{
				// The index counts rows until the first caption match; when nothing matches it
				// ends at Count, but found stays false and that index is not used.
				int selectedIndex = 0;
				bool found = false;
				foreach (FormattedListViewItem item in ParameterList.Items)
				{
					if (item.Caption == selectedOptionCaption)
					{
						found = true;
						break;
					}
					++selectedIndex;
				}
				// Captions are the only key, so when two rows share a caption the first one is
				// selected.
				if( ParameterList.Count > 0 )
				{
					ParameterList.SelectedIndex = found ? selectedIndex : 0;
				}
				else
				{
					ParameterList.SelectedIndex = -1;
				}
			}
			else if (ParameterList.Count > 0)
			{
				ParameterList.SelectedIndex = 0;
			}

			ParameterList.ResumeUpdates(true);
		}

		/// <summary>
		/// Picks a row type per parameter by testing, in order, Vector, Cuboid,
		/// MachineObjectReference, enumeration, bool and string, with numeric as the fallback; the
		/// first match wins. Nothing is added while ScreenModel is null.
		/// </summary>
		protected void CreateParameterView(IEnumerable<IParameter> parameters)
		{
			if (ScreenModel != null)
			{
				foreach (IParameter parameter in parameters)
				{
					// Immutability overrides everything; otherwise a row is read-only when editing
					// is off or the description is read-only. This must stay in step with the
					// CanBeEdited branch of HandlePropertyChanged, which reapplies the same rule
					// to existing rows.
					bool isReadOnly = ParameterEditScreenModel.IsImmutable;
					if (!isReadOnly)
					{
						isReadOnly = !ParameterEditScreenModel.CanBeEdited || parameter.ParameterDescription.IsReadOnly;
					}
					if (parameter.ParameterDescription.ValueType == typeof(Vector))
					{
						CreateVectorView(parameter, isReadOnly);
					}
					else if (parameter.ParameterDescription.ValueType == typeof(Cuboid))
					{
						CreateCuboidView(parameter, isReadOnly);
					}
					else if (parameter.ParameterDescription.ValueType == typeof(MachineObjectReference))
					{
						var enumListViewItem = new EnumListViewItem();
						enumListViewItem.DataObject = parameter;
						enumListViewItem.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
						enumListViewItem.EditModeChanged += HandleEnumParameterEdited;
						enumListViewItem.SelectionChanged += HandleSelectionChanged;
						enumListViewItem.IsReadOnly = isReadOnly;
						// The null "none" option is added before any object, so it sits at the top
						// of the choices.
						if (parameter.ParameterDescription.EnumValues.IsNoneAllowed)
						{
							enumListViewItem.AddOption(null, TerminalResources.FieldContent_NullReference);
						}
						// Materialised with ToArray so the matching objects are enumerated once
						// and used by both the clash check and the option loop.
						var matchingObjects = ParameterEditScreenModel.GetMatchingMachineObjects(((Parameter<MachineObjectReference>)parameter)).ToArray();
						// When names clash, each option carries its parent name and the options
						// are sorted by parent name, null counting as empty and so first, then by
						// object name. For example, two objects named Tray under parents Left and
						// Right come out as Left's Tray, then Right's Tray.
						if (ParameterEditScreenModelBase.HasNameClash(matchingObjects))
						{
							List<Tuple> entries = new List<Tuple>();
							foreach (MachineObjectReference option in matchingObjects)
							{
								// Tuple is a struct here, which is why its fields can be assigned
								// on a local that was never initialised.
								Tuple tuple;
								tuple.Option = option;
								tuple.OptionDescription = option.ObjectName;
								tuple.ParentName = ParameterEditScreenModel.TryResolveParentName(option);
								entries.Add(tuple);
							}
							entries = new List<Tuple>(entries
									.OrderBy(option => option.ParentName == null ? string.Empty : option.ParentName.ToString())
									.ThenBy(option => option.OptionDescription));
							enumListViewItem.AddOptions(entries);
						}
						else
						{
							foreach (MachineObjectReference option in matchingObjects)
							{
								enumListViewItem.AddOption(option, option.ObjectName);
							}
						}
						// The current value is set last, once every option exists.
						enumListViewItem.SelectedValue = parameter.Value;
						parameterList.AddItem(enumListViewItem);
					}
					else if (parameter.ParameterDescription.IsEnumeration)
					{
						EnumListViewItem enumListViewItem = new EnumListViewItem();
						enumListViewItem.DataObject = parameter;
						enumListViewItem.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
						enumListViewItem.EditModeChanged += HandleEnumParameterEdited;
						enumListViewItem.SelectionChanged += HandleSelectionChanged;
						enumListViewItem.IsReadOnly = isReadOnly;
						// Options come from the description by index; their display names are
						// shortened to 32 characters by FormattingHelper.TrimString.
						for (int i = 0; i < parameter.ParameterDescription.EnumValues.Count; ++i)
						{
							enumListViewItem.AddOption(parameter.ParameterDescription.EnumValues.GetEnumValue(i), FormattingHelper.TrimString(parameter.ParameterDescription.EnumValues.GetEnumOptionName(i), 32));
						}
						enumListViewItem.SelectedValue = parameter.Value;
						parameterList.AddItem(enumListViewItem);
					}
					else if (parameter.ParameterDescription.ValueType == typeof(bool))
					{
						var boolListViewItem = new CheckListViewItem();
						boolListViewItem.DataObject = parameter;
						boolListViewItem.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
						// The checkbox value is converted with the invariant culture; clicks go to
						// HandleBoolParameterEdited, which saves the row's value.
						boolListViewItem.Value = Convert.ToBoolean(parameter.Value, CultureInfo.InvariantCulture);
						boolListViewItem.Click += HandleBoolParameterEdited;
						boolListViewItem.SelectionChanged += HandleSelectionChanged;
						boolListViewItem.IsReadOnly = isReadOnly;
						parameterList.AddItem(boolListViewItem);
					}
					else if (parameter.ParameterDescription.ValueType == typeof(string))
					{
						var textListViewItem = new TextListViewItem();
						textListViewItem.DataObject = parameter;
						textListViewItem.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
						// Convert.ToString returns an empty string for a null object, so a string
						// parameter without a value shows an empty row.
						textListViewItem.Value = Convert.ToString(parameter.Value, CultureInfo.InvariantCulture);
						textListViewItem.SelectionChanged += HandleSelectionChanged;
						textListViewItem.IsReadOnly = isReadOnly;
						// The click handler ignores clicks while the row is read-only.
						textListViewItem.Click += HandleStringParameterEdited;
						parameterList.AddItem(textListViewItem);
					}
					else
					{
						// Any type not matched above ends up here and is shown as a double.
						// Without bounds the limits are double.MinValue, the most negative double,
						// and double.MaxValue, so the range is effectively open.
						NumericListViewItem viewItem = new NumericListViewItem();
						viewItem.DataObject = parameter;
						viewItem.Caption = ParameterEditScreenModel.GetParameterDisplayName(parameter);
						viewItem.EditModeChanged += HandleNumericParameterEdited;
						viewItem.SelectionChanged += HandleSelectionChanged;
						viewItem.IsReadOnly = isReadOnly;
						viewItem.Unit = parameter.ParameterDescription.Unit;
						viewItem.IncrementValue = Convert.ToDouble(parameter.ParameterDescription.IncrementValue, CultureInfo.InvariantCulture);
						viewItem.MinValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? parameter.ParameterDescription.MinValue : double.MinValue, CultureInfo.InvariantCulture);
						viewItem.MaxValue = Convert.ToDouble(parameter.ParameterDescription.HasBounds ? parameter.ParameterDescription.MaxValue : double.MaxValue, CultureInfo.InvariantCulture);
						viewItem.Value = Convert.ToDouble(parameter.Value, CultureInfo.InvariantCulture);
						// Only doubles that have a unit get a precision formatter; for example, a
						// double with a unit and the RelativePrecision flag gets
						// relativeNumberFormatter, while an int or a unitless double gets the
						// plain numberFormatter.
						if (parameter.ParameterDescription.HasUnit && parameter.ParameterDescription.ValueType == typeof(double))
						{
							// A bit-mask test: the flag counts as set only if its bit is present
							// in Attributes.
							if ((parameter.ParameterDescription.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision)
							{
								viewItem.RelativePrecision = true;
							}
							else
							{
								viewItem.RelativePrecision = false;
							}
							viewItem.Formatter = this.GetFloatingPointFormatter(viewItem.RelativePrecision);
						}
						else
						{
							viewItem.Formatter = this.numberFormatter;
						}
						parameterList.AddItem(viewItem);
					}
				}
			}
		}

		/// <summary>
		/// Virtual so derived views can supply other formatters; the default returns the shared
		/// field instances rather than new ones.
		/// </summary>
		protected virtual IValueFormatter GetFloatingPointFormatter(bool relativePrecision)
		{
			if (relativePrecision)
			{
				return this.relativeNumberFormatter;
			}
			else
			{
				return this.absoluteNumberFormatter;
			}
		}

		/// <summary>
		/// Splits a Vector parameter into X, Y and Z rows that share one DataObject. Captions are
		/// the display name trimmed to 15 characters plus the axis; each Tag starts with the axis
		/// letter the edit handler switches on. Bounds and increment come componentwise from the
		/// description, and the increment is cast to Vector unconditionally.
		/// </summary>
		private void CreateVectorView(IParameter parameter, bool isReadOnly)
		{
			var relativePrecision = false;
			IValueFormatter formatter;
			var relativeNumberFormatter = new RelativePrecisionNumberFormatter();
			var absoluteNumberFormatter = new AbsolutePrecisionNumberFormatter();
			var numberFormatter = new NumberFormatter();
			// Here the formatter depends only on HasUnit and the RelativePrecision flag, since the
			// value type is already known to be Vector.
			if (parameter.ParameterDescription.HasUnit)
			{
				if ((parameter.ParameterDescription.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision)
				{
					relativePrecision = true;
					formatter = relativeNumberFormatter;
				}
				else
				{
					formatter = absoluteNumberFormatter;
				}
			}
			else
			{
				formatter = numberFormatter;
			}

			string baseName = ParameterEditScreenModel.GetParameterDisplayName(parameter);

			var xViewItem = new NumericListViewItem { 
				Formatter = formatter, 
				DataObject = parameter, 
				Caption = FormattingHelper.TrimString(baseName, 15) + " X", 
				Tag = "x" + parameter.Name,
				MinValue = parameter.ParameterDescription.HasBounds ? ((Vector)parameter.ParameterDescription.MinValue).X : double.MinValue,
				MaxValue = parameter.ParameterDescription.HasBounds ? ((Vector)parameter.ParameterDescription.MaxValue).X : double.MaxValue,
				IncrementValue = ((Vector)parameter.ParameterDescription.IncrementValue).X,
				Unit = parameter.ParameterDescription.Unit, 
				RelativePrecision = relativePrecision, 
				Value = ((Vector)parameter.Value).X
			};
			var yViewItem = new NumericListViewItem
			{
				Formatter = formatter,
				DataObject = parameter,
				Caption = FormattingHelper.TrimString(baseName, 15) + " Y",
				Tag = "y" + parameter.Name,
				MinValue = parameter.ParameterDescription.HasBounds ? ((Vector)parameter.ParameterDescription.MinValue).Y : double.MinValue,
				MaxValue = parameter.ParameterDescription.HasBounds ? ((Vector)parameter.ParameterDescription.MaxValue).Y : double.MaxValue,
				IncrementValue = ((Vector)parameter.ParameterDescription.IncrementValue).Y,
				Unit = parameter.ParameterDescription.Unit,
				RelativePrecision = relativePrecision,
				Value = ((Vector)parameter.Value).Y
			};
			var zViewItem = new NumericListViewItem
			{
				Formatter = formatter,
				DataObject = parameter,
				Caption = FormattingHelper.TrimString(baseName, 15) + " Z",
				Tag = "z" + parameter.Name,
				MinValue = parameter.ParameterDescription.HasBounds ? ((Vector)parameter.ParameterDescription.MinValue).Z : double.MinValue,
				MaxValue = parameter.ParameterDescription.HasBounds ? ((Vector)parameter.ParameterDescription.MaxValue).Z : double.MaxValue,
				IncrementValue = ((Vector)parameter.ParameterDescription.IncrementValue).Z,
				Unit = parameter.ParameterDescription.Unit,
				RelativePrecision = relativePrecision,
				Value = ((Vector)parameter.Value).Z
			};
			// All three rows share one handler and one read-only state, and they are added in X,
			// Y, Z order.
			xViewItem.EditModeChanged += HandleVectorParameterEdited;
			xViewItem.SelectionChanged += HandleSelectionChanged;
			xViewItem.IsReadOnly = isReadOnly;
			yViewItem.EditModeChanged += HandleVectorParameterEdited;
			yViewItem.SelectionChanged += HandleSelectionChanged;
			yViewItem.IsReadOnly = isReadOnly;
			zViewItem.EditModeChanged += HandleVectorParameterEdited;
			zViewItem.SelectionChanged += HandleSelectionChanged;
			zViewItem.IsReadOnly = isReadOnly;
			parameterList.AddItem(xViewItem);
			parameterList.AddItem(yViewItem);
			parameterList.AddItem(zViewItem);
		}

		/// <summary>
		/// Splits a Cuboid parameter into six rows: origin X, Y and Z, then width, depth and
		/// height, tagged x, y, z, w, d and h. Bounds and increment come from the matching parts of
		/// the description's Cuboid values.
		/// </summary>
		private void CreateCuboidView(IParameter parameter, bool isReadOnly)
		{
			var relativePrecision = false;
			IValueFormatter formatter;
			var relativeNumberFormatter = new RelativePrecisionNumberFormatter();
			var absoluteNumberFormatter = new AbsolutePrecisionNumberFormatter();
			var numberFormatter = new NumberFormatter();
			if (parameter.ParameterDescription.HasUnit)
			{
				if ((parameter.ParameterDescription.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision)
				{
					relativePrecision = true;
					formatter = relativeNumberFormatter;
				}
				else
				{
					formatter = absoluteNumberFormatter;
				}
			}
			else
			{
				formatter = numberFormatter;
			}

			string baseName = ParameterEditScreenModel.GetParameterDisplayName(parameter);

			// The "as" cast means Cuboid is a reference type here; the six rows read their values
			// from this one instance.
			Cuboid cuboid = parameter.Value as Cuboid;
			var xViewItem = new NumericListViewItem
			{
				Formatter = formatter,
				DataObject = parameter,
				Caption = FormattingHelper.TrimString(baseName, 15) + " X",
				Tag = "x" + parameter.Name,
				MinValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MinValue).Origin.X : double.MinValue,
				MaxValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MaxValue).Origin.X : double.MaxValue,
				IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Origin.X,
				Unit = parameter.ParameterDescription.Unit, 
				RelativePrecision = relativePrecision, 
				Value = cuboid.Origin.X
			};
			var yViewItem = new NumericListViewItem
			{
				Formatter = formatter,
				DataObject = parameter,
				Caption = FormattingHelper.TrimString(baseName, 15) + " Y",
				Tag = "y" + parameter.Name,
				MinValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MinValue).Origin.Y : double.MinValue,
				MaxValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MaxValue).Origin.Y : double.MaxValue,
				IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Origin.Y,
				Unit = parameter.ParameterDescription.Unit,
				RelativePrecision = relativePrecision,
				Value = cuboid.Origin.Y
			};
			var zViewItem = new NumericListViewItem
			{
				Formatter = formatter,
				DataObject = parameter,
				Caption = FormattingHelper.TrimString(baseName, 15) + " Z",
				Tag = "z" + parameter.Name,
				MinValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MinValue).Origin.Z : double.MinValue,
				MaxValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MaxValue).Origin.Z : double.MaxValue,
				IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Origin.Z,
				Unit = parameter.ParameterDescription.Unit,
				RelativePrecision = relativePrecision,
				Value = cuboid.Origin.Z
			};
			var wViewItem = new NumericListViewItem
			{
				Formatter = formatter,
				DataObject = parameter,
				Caption = FormattingHelper.TrimString(baseName, 15) + " W",
				Tag = "w" + parameter.Name,
				MinValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MinValue).Width : double.MinValue,
				MaxValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MaxValue).Width : double.MaxValue,
				IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Width,
				Unit = parameter.ParameterDescription.Unit, 
				RelativePrecision = relativePrecision, 
				Value = cuboid.Width
			};
			var dViewItem = new NumericListViewItem
			{
				Formatter = formatter,
				DataObject = parameter,
				Caption = FormattingHelper.TrimString(baseName, 15) + " D",
				Tag = "d" + parameter.Name,
				MinValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MinValue).Depth : double.MinValue,
				MaxValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MaxValue).Depth : double.MaxValue,
				IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Depth,
				Unit = parameter.ParameterDescription.Unit,
				RelativePrecision = relativePrecision,
				Value = cuboid.Depth
			};
			var hViewItem = new NumericListViewItem
			{
				Formatter = formatter,
				DataObject = parameter,
				Caption = FormattingHelper.TrimString(baseName, 15) + " H",
				Tag = "h" + parameter.Name,
				MinValue =parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MinValue).Height : double.MinValue,
				MaxValue = parameter.ParameterDescription.HasBounds ? ((Cuboid)parameter.ParameterDescription.MaxValue).Height : double.MaxValue,
				IncrementValue = ((Cuboid)parameter.ParameterDescription.IncrementValue).Height,
				Unit = parameter.ParameterDescription.Unit,
				RelativePrecision = relativePrecision,
				Value = cuboid.Height
			};
			// The rows are added in x, y, z, w, d, h order, which fixes their order in the list.
			xViewItem.EditModeChanged += HandleCuboidParameterEdited;
			xViewItem.SelectionChanged += HandleSelectionChanged;
			xViewItem.IsReadOnly = isReadOnly;
			yViewItem.EditModeChanged += HandleCuboidParameterEdited;
			yViewItem.SelectionChanged += HandleSelectionChanged;
			yViewItem.IsReadOnly = isReadOnly;
			zViewItem.EditModeChanged += HandleCuboidParameterEdited;
			zViewItem.SelectionChanged += HandleSelectionChanged;
			zViewItem.IsReadOnly = isReadOnly;
			wViewItem.EditModeChanged += HandleCuboidParameterEdited;
			wViewItem.SelectionChanged += HandleSelectionChanged;
			wViewItem.IsReadOnly = isReadOnly;
			dViewItem.EditModeChanged += HandleCuboidParameterEdited;
			dViewItem.SelectionChanged += HandleSelectionChanged;
			dViewItem.IsReadOnly = isReadOnly;
			hViewItem.EditModeChanged += HandleCuboidParameterEdited;
			hViewItem.SelectionChanged += HandleSelectionChanged;
			hViewItem.IsReadOnly = isReadOnly;
			parameterList.AddItem(xViewItem);
			parameterList.AddItem(yViewItem);
			parameterList.AddItem(zViewItem);
			parameterList.AddItem(wViewItem);
			parameterList.AddItem(dViewItem);
			parameterList.AddItem(hViewItem);
		}

		/// <summary>
		/// Opens a text entry dialog preset to the row's value. Its OK action closes the dialog,
		/// then saves the entered text under the parameter's name. The controller is captured
		/// before the dialog opens, and the action uses it.
		/// </summary>
		private void HandleStringParameterEdited(object sender, EventArgs e)
		{
			TextListViewItem item = sender as TextListViewItem;
			// Read-only rows also raise Click, so they are ignored here.
			if (item != null && !item.IsReadOnly)
			{
				IParameter parameter = item.DataObject as IParameter;
				TerminalController controller = ParameterEditScreenModel.Controller;
				EnterTextScreenModel editTextScreen = new EnterTextScreenModel();
				editTextScreen.Text = item.Value;
				GenericUserAction saveTextMenuItem = new GenericUserAction("Save", TerminalResources.MenuItem_Ok, delegate()
				{
					EnterTextScreenModel.EnterTextScreenResult result =
						editTextScreen.ScreenResult as EnterTextScreenModel.EnterTextScreenResult;
					// The dialog closes before anything is saved, and it closes even when the
					// result or the parameter is null, in which case nothing is saved.
					controller.ActivatePreviousScreen();
					if (result != null && parameter != null)
					{
						// apply new text in the parameter list
						ParameterEditScreenModel.SaveChangedParameter(parameter.Name, result.Text);
					}
				},
					() => true,
					() => !editTextScreen.IsInEditMode
					);
				// Replacing the dialog's default action makes OK run the save delegate above.
				editTextScreen.OverrideDefaultAction(saveTextMenuItem);
				editTextScreen.Prompt = TerminalResources.Prompt_ChangeText;
				ParameterEditScreenModel.Controller.ActivateDialogScreen(
																		   new EnterTextScreenView(), editTextScreen);
			}
		}

		/// <summary>
		/// Acts only on a row that has just become selected and carries a data object, pushing that
		/// object to the screen model. Vector and cuboid component rows share one parameter, so
		/// moving between them sets the same SelectedItem.
		/// </summary>
		protected void HandleSelectionChanged(object sender, EventArgs e)
		{
			FormattedListViewItem listItem = sender as FormattedListViewItem;
			if (listItem != null && listItem.IsSelected && listItem.DataObject != null)
			{
				ParameterEditScreenModel.SelectedItem = listItem.DataObject;
			}
		}

		/// <summary>
		/// EditModeChanged fires both when editing starts and when it ends. On start it only sets
		/// IsInEditMode; on end it rebuilds the Vector, replacing the component named by the Tag's
		/// first letter, saves it, then clears IsInEditMode. For example, value (1, 2, 3) and a "y"
		/// row edited to 5 save (1, 5, 3).
		/// </summary>
		private void HandleVectorParameterEdited(object sender, EventArgs e)
		{	
			NumericListViewItem listItem = sender as NumericListViewItem;
			if (listItem != null)
			{
				var parameter = (Parameter<Vector>)listItem.DataObject;
				if (!listItem.IsEditing)
				{
					string tag = (string)listItem.Tag;
					// An empty Tag yields a space, and a letter matched by no case saves the
					// original vector unchanged.
					char letter = (tag.Length > 0 ? tag[0] : ' ');
					Vector original = parameter.Value;
					Vector x = original;
					switch (letter)
					{
						case 'x':
							// The other components come from the parameter's current value, not
							// from the neighbouring rows.
							x = new Vector(listItem.Value, original.Y, original.Z, parameter.Description.Unit.SIUnit);
							break;
						case 'y':
							x = new Vector(original.X, listItem.Value, original.Z, parameter.Description.Unit.SIUnit);
							break;
						case 'z':
							x = new Vector(original.X, original.Y, listItem.Value, parameter.Description.Unit.SIUnit);
							break;
					}
					ParameterEditScreenModel.SaveChangedParameter(parameter.Name, x);
					ParameterEditScreenModel.IsInEditMode = false;
				}
				else
				{
					ParameterEditScreenModel.IsInEditMode = true;
				}
			}
		}

		/// <summary>
		/// Works like the vector handler, with six cases. For example, origin (0, 0, 0) with width
		/// 10, depth 20 and height 30, and a "d" row edited to 25, saves the same origin with 10,
		/// 25 and 30; origin edits keep all three sizes.
		/// </summary>
		private void HandleCuboidParameterEdited(object sender, EventArgs e)
		{
			NumericListViewItem listItem = sender as NumericListViewItem;
			if (listItem != null)
			{
				var parameter = (Parameter<Cuboid>)listItem.DataObject;
				if (!listItem.IsEditing)
				{
					string tag = (string)listItem.Tag;
					char letter = (tag.Length > 0 ? tag[0] : ' ');
					Cuboid original  = parameter.Value;
					Cuboid x = original;
					switch (letter)
					{
						case 'x':
							x = new Cuboid(new Vector(listItem.Value, original.Origin.Y, original.Origin.Z, parameter.Description.Unit.SIUnit), original.Width, original.Depth, original.Height);
							break;
						case 'y':
							x = new Cuboid(new Vector(original.Origin.X, listItem.Value, original.Origin.Z, parameter.Description.Unit.SIUnit), original.Width, original.Depth, original.Height);
							break;
						case 'z':
							x = new Cuboid(new Vector(original.Origin.X,original.Origin.Y, listItem.Value, parameter.Description.Unit.SIUnit), original.Width, original.Depth, original.Height);
							break;
						case 'w':
							x = new Cuboid(original.Origin, listItem.Value, original.Depth, original.Height);
							break;
						case 'd':
							x = new Cuboid(original.Origin, original.Width, listItem.Value, original.Height);
							break;
						case 'h':
							x = new Cuboid(original.Origin, original.Width, original.Depth, listItem.Value);
							break;
					}
					ParameterEditScreenModel.SaveChangedParameter(parameter.Name, x);
					ParameterEditScreenModel.IsInEditMode = false;
				}
				else
				{
					ParameterEditScreenModel.IsInEditMode = true;
				}
			}
		}

		/// <summary>
		/// Saves the checkbox's current Value on every click; edit mode is not involved for bool
		/// rows.
		/// </summary>
		private void HandleBoolParameterEdited(object sender, EventArgs e)
		{
			CheckListViewItem listItem = sender as CheckListViewItem;
			if (listItem != null)
			{
				var parameter = (IParameter)listItem.DataObject;
				ParameterEditScreenModel.SaveChangedParameter(parameter.Name, listItem.Value);
			}
		}

		/// <summary>
		/// Saves only int and double parameters, when editing ends. Other value types shown as
		/// numeric rows neither save nor change IsInEditMode. Here IsInEditMode is cleared before
		/// the save, whereas the vector and cuboid handlers clear it after.
		/// </summary>
		private void HandleNumericParameterEdited(object sender, EditModeEventArgs e)
		{
			NumericListViewItem listItem = sender as NumericListViewItem;
			if (listItem != null)
			{
				var parameter = (IParameter)listItem.DataObject;
				if (!listItem.IsEditing)
				{
					if (parameter.ParameterDescription.ValueType == typeof(int))
					{
						// Convert.ToInt32 on a double rounds to the nearest integer, with ties
						// going to the even one: 2.5 becomes 2 and 3.5 becomes 4. Values outside
						// the int range are clamped first.
						int newValue = TerminalHelper.ToInt32Clamped(listItem.Value);
						ParameterEditScreenModel.IsInEditMode = false;
						ParameterEditScreenModel.SaveChangedParameter(parameter.Name, newValue);
					}
					else if (parameter.ParameterDescription.ValueType == typeof(double))
					{
						double newVal = listItem.Value;
						ParameterEditScreenModel.IsInEditMode = false;
						ParameterEditScreenModel.SaveChangedParameter(parameter.Name, newVal);
					}
				}
				else if( parameter.ParameterDescription.ValueType == typeof(int) || parameter.ParameterDescription.ValueType == typeof(double) )
				{
					ParameterEditScreenModel.IsInEditMode = true;
				}
			}
		}

		/// <summary>
		/// Used by both enumeration and reference rows; it saves the selected option only when
		/// editing ends, and, unlike the numeric handlers, never touches IsInEditMode.
		/// </summary>
		private void HandleEnumParameterEdited(object sender, EventArgs e)
		{
			EnumListViewItem listItem = sender as EnumListViewItem;
			if (listItem != null && !listItem.IsEditing)
			{
				var parameter = (IParameter)listItem.DataObject;
				ParameterEditScreenModel.SaveChangedParameter(parameter.Name, listItem.SelectedValue);
			}
		}

		/// <summary>
		/// Protected accessor that derived views use for the same list control.
		/// </summary>
		protected FormattedListView ParameterList
		{
			get
			{
				return parameterList;
			}
		}

		/// <summary>
		/// Protected accessor for derived views; HandlePropertyChanged writes the help text through
		/// it.
		/// </summary>
		protected Label HelpTextLabel
		{
			get
			{
				return helpTextLabel;
			}
		}

		/// <summary>
		/// The container is released only when called with disposing true, that is from Dispose
		/// rather than a finalizer; the base class always runs afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and applies localized properties from the form's resources by
		/// control name, with layout suspended until the end. Controls added first are in front in
		/// WinForms z-order, so NotMountedWarningLabel sits on top and helpTextLabel at the back.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SmartObjectScreenView));
			parameterList = new FormattedListView();
			helpTextLabel = new Label();
			ProductNumberLabel = new Label();
			SyringeInfoLabel = new Label();
			UserDescriptionLabel = new Label();
			NotMountedWarningLabel = new Label();
			SuspendLayout();
			// 
			// parameterList
			// 
			parameterList.BackColor = SystemColors.Window;
			parameterList.DrawGrid = true;
			resources.ApplyResources(parameterList, "parameterList");
			parameterList.ItemHeight = 24;
			parameterList.Name = "parameterList";
			parameterList.SelectedColor = Color.LightBlue;
			parameterList.ShowTopSeparator = true;
			parameterList.TextMargin = 5;
			// 
			// helpTextLabel
			// 
			resources.ApplyResources(helpTextLabel, "helpTextLabel");
			helpTextLabel.Name = "helpTextLabel";
			// 
			// ProductNumberLabel
			// 
			resources.ApplyResources(ProductNumberLabel, "ProductNumberLabel");
			ProductNumberLabel.Name = "ProductNumberLabel";
			// 
			// SyringeInfoLabel
			// 
			resources.ApplyResources(SyringeInfoLabel, "SyringeInfoLabel");
			SyringeInfoLabel.Name = "SyringeInfoLabel";
			// 
			// UserDescriptionLabel
			// 
			resources.ApplyResources(UserDescriptionLabel, "UserDescriptionLabel");
			UserDescriptionLabel.Name = "UserDescriptionLabel";
			// 
			// NotMountedWarningLabel
			// 
			resources.ApplyResources(NotMountedWarningLabel, "NotMountedWarningLabel");
			NotMountedWarningLabel.ForeColor = Color.Red;
			NotMountedWarningLabel.Name = "NotMountedWarningLabel";
			// 
			// SmartObjectScreenView
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(NotMountedWarningLabel);
			Controls.Add(UserDescriptionLabel);
			Controls.Add(SyringeInfoLabel);
			Controls.Add(ProductNumberLabel);
			Controls.Add(parameterList);
			Controls.Add(helpTextLabel);
			Name = "SmartObjectScreenView";
			resources.ApplyResources(this, "$this");
			ResumeLayout(false);
		}
	}
}
