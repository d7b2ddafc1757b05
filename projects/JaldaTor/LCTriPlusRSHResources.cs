namespace JaldaTor {
    /// <summary>
    ///   Une classe de ressource fortement typée pour la recherche des chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LCTriPlusRSHResources {
        
        /// <summary>
        /// This field is created on first use by ResourceManager and is shared by every property
        /// below.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// This field stays null until Culture is set. While it is null, every lookup uses the
        /// thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is kept only because the class is generated. All members are static, so
        /// no instance is ever needed.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LCTriPlusRSHResources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager..
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This is a lazy check with no lock. Two threads could each build a manager at the
                // same time, but both read the same base name and assembly, so whichever is stored
                // gives the same lookups.
                if ((resourceMan == null)) {
                    // The base name must equal the root namespace plus the .resx file name. If
                    // either is renamed, every lookup fails with MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JaldaTor.LCTriPlusRSHResources", typeof(LCTriPlusRSHResources).Assembly);
                    // The manager is built in a local first and only then stored, so another
                    // thread never reads a half-set field.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressource à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // This returns the stored override, or null when none has been set.
                return resourceCulture;
            }
            set {
                // The setting is static, so one assignment changes the culture for every lookup
                // through this class, on every thread.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Clean LC Injector.
        /// </summary>
        internal static string CleanLCInjectorPanelControlButtonText {
            get {
                // Each key string must match a name in the .resx file exactly. If a name is
                // missing for the culture and all of its fallbacks, GetString returns null, and
                // the button shows no text.
                return ResourceManager.GetString("CleanLCInjectorPanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Clean Syringe.
        /// </summary>
        internal static string CleanSyringePanelControlButtonText {
            get {
                return ResourceManager.GetString("CleanSyringePanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Execute or pause the Tri Plus LC/RS/H command.
        /// </summary>
        internal static string CommandTypeDescription {
            get {
                return ResourceManager.GetString("CommandTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tri Plus LC/RS/H Command.
        /// </summary>
        internal static string CommandTypeDisplayName {
            get {
                return ResourceManager.GetString("CommandTypeDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Device has not been set in Panel control..
        /// </summary>
        internal static string Err_EmptyDevice {
            get {
                return ResourceManager.GetString("Err_EmptyDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Loading Tri Plus LC/RS/H panel.
        /// </summary>
        internal static string Err_LoadingTriPlusRSH {
            get {
                return ResourceManager.GetString("Err_LoadingTriPlusRSH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Virtual terminal enabling not applicable in a panel control of Tri Plus LC/RS/H.
        /// </summary>
        internal static string Err_VirtualTerminalControlDisable {
            get {
                return ResourceManager.GetString("Err_VirtualTerminalControlDisable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Not connected.
        /// </summary>
        internal static string Info_NotConnected {
            get {
                return ResourceManager.GetString("Info_NotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please wait....
        /// </summary>
        internal static string Info_PleaseWait {
            get {
                return ResourceManager.GetString("Info_PleaseWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LC-RS-H - Panel Control.
        /// </summary>
        internal static string MessageBoxCaption {
            get {
                return ResourceManager.GetString("MessageBoxCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Peltier Stack Temperature.
        /// </summary>
        internal static string PeltierStackTemperaturePanelControlButtonText {
            get {
                return ResourceManager.GetString("PeltierStackTemperaturePanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prime Fast Wash.
        /// </summary>
        internal static string PrimeFastWashPanelControlButtonText {
            get {
                return ResourceManager.GetString("PrimeFastWashPanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prime LCMS P-Button.
        /// </summary>
        internal static string PrimeLCMS_PButtonPanelControlButtonText {
            get {
                // The key is spelled with a hyphen even though the property uses an underscore. A
                // rename in the .resx file must keep the two matching.
                return ResourceManager.GetString("PrimeLCMS-PButtonPanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Read Barcode.
        /// </summary>
        internal static string ReadBarcodePanelControlButtonText {
            get {
                return ResourceManager.GetString("ReadBarcodePanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show Overlapping.
        /// </summary>
        internal static string ShowOverlappingPanelControlButtonText {
            get {
                return ResourceManager.GetString("ShowOverlappingPanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show Temperatures and 3D View.
        /// </summary>
        internal static string ShowTemperaturesand3DViewPanelControlButtonText {
            get {
                return ResourceManager.GetString("ShowTemperaturesand3DViewPanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show Tray Configuration.
        /// </summary>
        internal static string ShowTrayConfigurationPanelControlButtonText {
            get {
                return ResourceManager.GetString("ShowTrayConfigurationPanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show Virtual Terminal.
        /// </summary>
        internal static string ShowVirtualTerminalPanelControlButtonText {
            get {
                return ResourceManager.GetString("ShowVirtualTerminalPanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stop Sampler Operation.
        /// </summary>
        internal static string StopSamplerOperationPanelControlButtonText {
            get {
                return ResourceManager.GetString("StopSamplerOperationPanelControlButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tri Plus LC/RS/H.
        /// </summary>
        internal static string TriPlusRSHButtonControlName {
            get {
                // This value is looked up again on every read, so a change to Culture takes effect
                // on the next access.
                return ResourceManager.GetString("TriPlusRSHButtonControlName", resourceCulture);
            }
        }
    }
}
