namespace Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations
{
    using Telbezo.Palplus.Base.ParameterFramework;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;

#pragma warning disable SA1201 // Elements must appear in the correct order
    /// <summary>
    /// The workflow persitance
    /// </summary>
    [DataContract]
    public class WorkFlowPersistance
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkFlowPersistance"/> class.
        /// </summary>
        public WorkFlowPersistance()
        {
        }

        /// <summary>
        /// Gets or sets the target cds type.
        /// </summary>
        [DataMember]
        public ulong TargetCdsType { get; set; }

        /// <summary>
        /// Gets or sets the work step persitances.
        /// </summary>
        [DataMember]
        public IList<WorkstepPersistance> WorkStepPersistances { get; internal set; }

        /// <summary>
        /// Gets a balue indicating whether parameters enable in cds.
        /// </summary>
        [DataMember]
        public bool ParametersEnabledInCds { get; set; }

        /// <summary>
        /// Sets the work step persistances.
        /// </summary>
        /// <param name="workStepPersistances">The workstep persitances.</param>
        public void SetWorkStepPersistances(IList<WorkstepPersistance> workStepPersistances)
        {
            if (workStepPersistances == null)
            {
                // A null list is rejected. An empty list is accepted.
                throw new ArgumentNullException("workStepPersistances");
            }

            // The caller's list is stored by reference, so later changes by the caller show
            // through.
            this.WorkStepPersistances = workStepPersistances;
        }
    }

    /// <summary>
    /// The single workstep persistance
    /// </summary>
    [DataContract]
    public class WorkstepPersistance
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkstepPersistance"/> class.
        /// </summary>
        internal WorkstepPersistance()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkstepPersistance"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="hashCode">The hash code.</param>
        public WorkstepPersistance(string name, string hashCode)
            : this(name, hashCode, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkstepPersistance"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="hashCode">The hash code.</param>
        /// <param name="statusMessage">The status message.</param>
        /// <exception cref="System.ArgumentException">
        /// name
        /// </exception>
        /// <exception cref="ArgumentException">
        /// name
        /// </exception>
        public WorkstepPersistance(string name, string hashCode, string statusMessage)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                // Name and hashCode must contain non-whitespace text. statusMessage may be null or
                // empty.
                throw new ArgumentException("name");
            }

            if (string.IsNullOrWhiteSpace(hashCode))
            {
                throw new ArgumentException("hashCode");
            }

            this.Name = name;
            this.HashCode = hashCode;
            // The two-argument constructor passes name here, so the status message defaults to the
            // step name.
            this.StatusMessage = statusMessage;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        [DataMember]
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the status message.
        /// </summary>
        [DataMember]
        public string StatusMessage { get; internal set; }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        [DataMember]
        public string HashCode { get; internal set; }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        [DataMember]
        public IDictionary<string, object> ParameterValues { get; internal set; }

        /// <summary>
        /// Gets the is value overriden.
        /// </summary>
        [DataMember]
        public IList<string> IsValueOverriden { get; internal set; }

        /// <summary>
        /// Gets or sets icon as base64string which represents the icon image.
        /// This should be used instead of the icon itself to reduce disk usage.
        /// </summary>
        [DataMember]
        public string IconAsBase64String { get; set; }

        /// <summary>
        /// Gets or sets the step number.
        /// </summary>
        [DataMember]
        public int StepNumber { get; set; }
#pragma warning restore SA1201 // Elements must appear in the correct order

        /// <summary>
        /// Sets the parameter values.
        /// </summary>
        /// <param name="parameterValues">The workflow variables.</param>
        public void SetParameterValues(IDictionary<string, object> parameterValues)
        {
            if (parameterValues == null)
            {
                // The caller's dictionary is stored as is. Its values must be serializable by the
                // data contract serializer for the persistence to round-trip.
                throw new ArgumentNullException("parameterValues");
            }

            // ParameterValues stays null until this is called, including after the internal
            // parameterless constructor.
            this.ParameterValues = parameterValues;
        }

        /// <summary>
        /// Sets the if overriden.
        /// </summary>
        /// <param name="overridenParameterValues">The object value pairs.</param>
        /// <exception cref="System.ArgumentNullException">overridenParameterValues</exception>
        /// <exception cref="ArgumentNullException">overridenParameterValues</exception>
        public void SetOverridenParameters(IList<string> overridenParameterValues)
        {
            if (overridenParameterValues == null)
            {
                throw new ArgumentNullException("overridenParameterValues");
            }

            // IsValueOverriden stays null until this is called.
            this.IsValueOverriden = overridenParameterValues;
        }

        /// <summary>
        /// Sets the icon from given image.
        /// </summary>
        /// <param name="image">The image.</param>
        public void SetIcon(System.Drawing.Image image)
        {
            if (image == null)
            {
                // A null image leaves any existing icon string unchanged.
                return;
            }

            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // The icon is always stored as PNG, whatever format the source image had.
                    image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    stream.Position = 0;
                    // Base64FormattingOptions.None writes a single line with no breaks. Position
                    // is reset, but ToArray returns the whole buffer regardless.
                    this.IconAsBase64String = Convert.ToBase64String(stream.ToArray(), Base64FormattingOptions.None);
                }
            }
            catch (System.SystemException sysex)
            {
                // Failures are logged at debug level only. IconAsBase64String keeps its previous
                // value.
                logger.Debug("Reading icon causes an exception. {0}", sysex.Message);
            }
        }

        /// <summary>
        /// Gets the icon image from present IconAsBase64String.
        /// </summary>
        /// <returns>Image as it is.</returns>
        public System.Drawing.Image GetIcon()
        {
            // A missing or blank string means no icon, and null is returned.
            if (string.IsNullOrWhiteSpace(this.IconAsBase64String))
            {
                return null;
            }

            try
            {
                // Invalid Base64 throws FormatException, a SystemException, so it is logged and
                // null is returned.
                byte[] byteArray = Convert.FromBase64String(this.IconAsBase64String);
                using (MemoryStream ms = new MemoryStream(byteArray, 0, byteArray.Length))
                {
                    // The stream is built over the same array, so this write overwrites the bytes
                    // with identical data.
                    ms.Write(byteArray, 0, byteArray.Length);
                    //// This is to fix exception "Parameter is not valid"
                    using (System.Drawing.Image image = System.Drawing.Image.FromStream(ms, true))
                    {
                        return new System.Drawing.Bitmap(image);
                    }
                }
            }
            catch (System.SystemException sysex)
            {
                // Undecodable image data is logged at debug level and yields null instead of
                // throwing.
                logger.Debug("Reading icon causes an exception. {0}", sysex.Message);
            }

            return null;
        }
    }
}
