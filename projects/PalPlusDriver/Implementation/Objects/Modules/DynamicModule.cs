namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    /// <summary>
    /// Base of the generated module classes: a module bound late to its machine object, whose
    /// typed properties read the parameter values loaded from the robot through TryGetValue.
    /// </summary>
    public abstract class DynamicModule : Module
    {
        protected DynamicModule()
        {
        }

        /// <summary>
        /// True once parameter values were loaded from the machine object, false after they were
        /// cleared.
        /// </summary>
        internal bool AreParametersLoaded { get; private set; }

        internal override void SetParameters(ParameterCollection parameterCollection)
        {
            base.SetParameters(parameterCollection);
            this.AreParametersLoaded = true;
        }

        internal override void ClearParameters()
        {
            base.ClearParameters();
            this.AreParametersLoaded = false;
        }
    }
}
