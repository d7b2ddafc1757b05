#region Using Directives

using System;
using System.Windows.Media;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.PalPlusApi;
using System.Windows.Media.Imaging;
using Telbezo.Palplus.Resources;
using System.Collections.Generic;

#endregion

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    /// <summary>
    /// Repräsentiert ein Datenparameter eines Datenloggers im View MassTechViwer
    /// </summary>
    public class DataParameter : ViewModelBase
    {
        /// <summary>
        /// privatvariable für die eigentliche Wert Anzeige 
        /// </summary>
        private  Quantity? value;

        /// <summary>
        /// Konstante zur Analyse der Toolfamilie in der Mastechview
        /// </summary>
        private const string DescriptionSuffix = "Description";

        /// <summary>
        /// Variablen für das Iconbild
        /// </summary>
        private BitmapSource icon;

        /// <summary>
        /// Variable zur Speicherung des Parameternames
        /// </summary>
        private readonly string parameterName;

        /// <summary>
        /// Variable zur Speicherung einer Datenloggerreferenz
        /// </summary>
        private readonly IMachineObjectData dataLogger;

        /// <summary>
        /// Variable zur Speicherung der Parameterdescriptionz
        /// </summary>
        private IParameterDescription parameterDescription;
        
        /// <summary>
        /// Die Variable stellt die Referenz zur Toolreferenz zur Abfrage der TMO bereit
        /// </summary>
        private readonly IMachineObjectData parentTool;

        /// <summary>
        /// Zuordnung von Toolarten zu BitmpaSource Datenreferenzen
        /// </summary>
        private readonly IDictionary<string, string> toolsImageDictionary =
                    new Dictionary<string, string>
                        {
                            {"IToolGas", "ToolHeadspace"},
                            {"IToolLiquid", "ToolLiquid"},
                            {"IToolFiber", "ToolSPME"},
                            {"IToolItex", "ToolItex"},
                            {"IToolLc", "ToolLc"},
                            {"IToolDilutor", "ToolDilutor"}
                        };

        public DataParameter(IMachineObjectData dataLogger, string parameterName, IMachineObjectData parentTool)
        {
            if (dataLogger == null)
            {
                throw new ArgumentNullException("dataLogger");
            }
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            this.parameterName = parameterName;
            this.dataLogger = dataLogger;
            // The description may be null. ValueSI then stores unitless values.
            parameterDescription = dataLogger.MachineObjectDescription.GetParameterDescription(parameterName);
            // parentTool may be null, meaning the logger is not in a tool. ModuleName and Icon
            // both handle that case.
            this.parentTool = parentTool;
        }

        /// <summary>
        /// Ausgabe der IMachineObjectDatareferenz
        /// </summary>
        public IMachineObjectData DataLogger { get { return dataLogger; } }

        /// <summary>
        /// Hole den Modulenamen des Datenloggers sowie den Namen der ihn enthalen Tools
        /// </summary>
        public string ModuleName
        {
            get
            {
                if (parentTool == null)
                {
                    return dataLogger.Name;
                }
                // For example, "Logger1 (Tool2)".
                return string.Format("{0} ({1})", dataLogger.Name, parentTool.Name);

            }
        }

        /// <summary>
        /// Ausgabe des Parameternames
        /// </summary>
        public string ParameterName { get { return parameterName; } }

        /// <summary>
        /// Behandalt die Ausgabe eines Tooliconbilds sowie das Rendern diesen Bilds
        /// </summary>
        public BitmapSource Icon
        {
            get
            {
                // The icon is resolved once and cached. Later changes to the tool's capabilities
                // are not picked up.
                if (icon == null)
                {
                    string imageIdentifier = string.Format("Icon{0}",MachineObjectReference.ToTypeName(dataLogger.MachineObjectDescription.Name)); 

                    // A tool parent overrides the data logger's own icon name.
                    if (parentTool != null && parentTool.MachineObjectDescription.HasCapability("ITool"))
                    {
                        // Without a matching capability below, the identifier is the tool's
                        // description name without "Description" and with no "Icon" prefix.
                        imageIdentifier = GetScriptTypeDenoter(parentTool.DescriptionName);
                        // A Dictionary's enumeration order is not guaranteed, so if a tool has
                        // several of these capabilities, which one wins isn't fixed by this code.
                        foreach (KeyValuePair<string, string> var in toolsImageDictionary)
                        {
                            if (parentTool.MachineObjectDescription.HasCapability(var.Key))
                            {
                                imageIdentifier = "Icon" + var.Value;
                                break;
                            }
                        }

                    }

                    icon = ResourcesWpfMapper.TerminalImages.GetBitmapSource(imageIdentifier);
                    if (icon == null)
                    {
                        // Unknown identifiers fall back to a generic icon so the view never binds
                        // a null image.
                        icon = ResourcesWpfMapper.TerminalImages.GetBitmapSource("ModuleUnknownIcon");
                    }
                }
                return icon;

            }
        }

        /// <summary>
        /// Übergibt den Wert an die Variable Quantity
        /// </summary>
        public double ValueSI
        {
            get
            {
                // Reads 0 before any value has been set, so bindings can't tell "no value" from a
                // real zero.
                return value.HasValue ? value.Value.ValueSI : 0;
            }
            set
            {
                if ((parameterDescription == null) || (parameterDescription.Unit == null))
                {
                    // Without a unit description, the raw SI value is stored with an empty unit.
                    // Trend, LastUpdated, LastMeasure and LastValue are then never updated.
                    Value = new Quantity(value, "");
                }
                else
                {
                    Value = new Quantity(parameterDescription.Unit.ConvertFromSI(value), parameterDescription.Unit);
                    if (LastValue == null)
                    {
                        LastValue = Value;
                    }

                    DateTime lastMeasure = DateTime.Now;
                    if (LastMeasure != null)
                    {
                        lastMeasure =(DateTime) LastMeasure; 
                    }
                        
                    // The first call falls back to DateTime.Now, so it shows about "0 sec". After
                    // that it shows the gap since the previous set, because LastMeasure is only
                    // refreshed at the end of this branch.
                    LastUpdated = string.Format("{0} sec", (DateTime.Now - lastMeasure).TotalSeconds);
                    OnPropertyChanged(() => LastUpdated);

                    //Abfrage ob  Value nicht null ist
                    if (Value != null)
                    {
                        //Abfrage ob LastValue nicht null ist
                        if (LastValue != null)
                        {
                            // Value and LastValue are both non-null here, since line 171 just
                            // assigned Value and line 174 fills LastValue on the first call. On
                            // that first call the difference is zero, so Status starts out empty.
                            Quantity difference = (Value.Value - LastValue.Value);
                            // Changes of 0.1 SI units or less count as no trend. LastValue moves
                            // only when this threshold is crossed, so slow drifts add up against
                            // the stored reference. For example, with LastValue at 300.00 K,
                            // readings of 300.06 and then 300.12 give "heating" on the second
                            // reading.
                            if (Math.Abs(difference.ValueSI) > 0.1)
                            {
                                if (difference.ValueSI > 0.0)
                                {
                                    Status = "heating";
                                }
                                else if (difference.ValueSI < 0.0)
                                {
                                    Status = "cooling";
                                }
                                // The reference is moved only after a real change, and never while
                                // the value is steady.
                                LastValue = Value;
                            }
                            else
                            {
                                // A steady reading clears the trend, so StatusColor falls back to
                                // black.
                                Status = "";
                            }
                            OnPropertyChanged(() => Status);
                            OnPropertyChanged(() => StatusColor);
                        }
                    }

                    // LastMeasure is set after LastUpdated has been computed, so the next call
                    // measures from this one.
                    LastMeasure = DateTime.Now;
                    OnPropertyChanged(() => ActualTemperatureColor);
                }
            }
        }

        /// <summary>
        /// Übergibt den Status an die Masterview
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        ///  Übergibt die Farbe an die Masterview abhängig vom Status
        /// </summary>
        public Color StatusColor
        {
            get
            {
                if (Status == "heating")
                {
                    return Colors.Red;
                }
                else if (Status == "cooling")
                {
                    return Colors.Blue;
                }
                else
                {
                    return Colors.Black;
                }
            }
        }

        /// <summary>
        /// Übergibt eine Farbe ausgehen von der Temperatur an die Mastertview
        /// </summary>
        public Color ActualTemperatureColor
        {
            get
            {
                // Prüfen ob Value gültig ist
                if (value != null)
                {
                    // Prüfen des Wertes zur Ausgabe der Farbe bei höheren Temperaturen 
                    if(value.Value.ValueUnit > 36)
                    {
                        return Colors.Red;
                    }
                    // Prüfen des Wertes zur Ausgabe der Farbe bei geringeren Temperaturen
                    if (value.Value.ValueUnit < 15)
                    {
                        return Colors.Blue;
                    }
                }
                // Präferenz nach der Ausgabe ist die Farbe Schwarz!
                return Colors.Black;
            }
        }

        /// <summary>
        /// Zeitausgabe für die letzte update des Wertes
        /// </summary>
        public string LastUpdated { get; set; }

        /// <summary>
        /// Zeitausgabe der letzten Messung
        /// </summary>
        internal DateTime? LastMeasure { get; private set; }  

        /// <summary>
        /// Ausgabe des letzten Wertes
        /// </summary>
        internal Quantity? LastValue { get; private set; }  

        /// <summary>
        /// Behandelt die Ausgabe und Übergabe des Wertes der Variablen value
        /// </summary>
        public Quantity? Value
        {
            get { return value; }
            private set
            {
                // this.value is the backing field, while the bare value is the setter's argument.
                this.value = value;
                OnPropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// Behandelt die Ausgabe des eigentlichen Namens des Tools im View des Mastertview
        /// </summary>
        /// <param name="moDescriptionName"></param>
        /// <returns></returns>        
        private string GetScriptTypeDenoter(string moDescriptionName)
        {
            // The suffix is removed only at the end. For example, "LiquidToolDescription" becomes
            // "LiquidTool", while "DescriptionX" stays unchanged. A null name throws here.
            if (moDescriptionName.Contains(DescriptionSuffix) &&
            moDescriptionName.Substring(moDescriptionName.Length - DescriptionSuffix.Length) == DescriptionSuffix)
            {
                return moDescriptionName.Substring(0, moDescriptionName.Length - DescriptionSuffix.Length);
            }
            return moDescriptionName;
        }
    }
}
