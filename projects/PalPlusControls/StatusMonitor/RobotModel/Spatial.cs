namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using System.ServiceModel;
    using System.Windows.Media.Media3D;

    using Telbezo.Palplus.Base.Exceptions;

    using Interaction;

    using NLog;

    /// <summary>This abstract class represents any spatial object of the 3D visualization.</summary>
    internal abstract class Spatial
    {
        #region Static Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        /// <summary>
        /// The main visual.
        /// </summary>
        private ModelVisual3D mainVisual;

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="Spatial" /> class.</summary>
        protected Spatial()
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>The initialize.</summary>
        /// <param name="interactionModel">The interaction model.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="interactionModel"/> is <c>null</c>.</exception>
        internal void Initialize(InteractionModel interactionModel)
        {
            if (interactionModel == null)
            {
                throw new ArgumentNullException("interactionModel");
            }

            this.InteractionModel = interactionModel;
            this.InitializeSpatial();
        }

        /// <summary>Gets or sets the translation.</summary>
        public Vector3D Translation
        {
            get
            {
                TranslateTransform3D translation = this.TransformObject;
                // This maps scene Y to OffsetZ and scene Z to -OffsetY, matching the setter, which
                // stores Y in OffsetZ and -Z in OffsetY.
                return new Vector3D(translation.OffsetX, translation.OffsetZ, -translation.OffsetY);
            }

            set
            {
                TranslateTransform3D translation = this.TransformObject;
                translation.OffsetX = value.X;
                translation.OffsetY = -value.Z;
                translation.OffsetZ = value.Y;
            }
        }

        /// <summary>The reload.</summary>
        public void Reload()
        {
            try
            {
                // Only PalException, TimeoutException and CommunicationException are logged and
                // swallowed, and any other exception escapes Reload. After a logged failure,
                // validation still runs on the old state.
                this.UpdateData();   
            }
            catch (PalException exception)
            {
                logger.ErrorException("Unable to update data.", exception);
            }
	        catch (TimeoutException exception)
	        {
				logger.ErrorException("Communication error while updating data.", exception);
	        }
	        catch (CommunicationException exception)
            {
                logger.ErrorException("Communication error while updating data.", exception);
            }

	        this.IsValid = this.Validate();
            if (this.IsValid)
            {
                this.UpdateSpatial();
            }
            else
            {
                // An invalid object is not removed but moved 100 units along X.
                this.Translation = new Vector3D(100, 0, 0);
            }
        }

        #endregion

        #region Properties

        /// <summary>Gets the robot.</summary>
        protected Robot Robot
        {
            get
            {
                // Walks up the Parent chain, so this is null when the topmost ancestor is not a
                // Robot.
                return this.Root as Robot;
            }
        }

        /// <summary>Gets or sets the transform object.</summary>
        protected TranslateTransform3D TransformObject { get; set; }

        /// <summary>Gets or sets the main visual.</summary>
        protected internal ModelVisual3D MainVisual
        {
            get
            {
                return this.mainVisual;
            }

            set
            {
                this.mainVisual = value;
                // AttachVisual defaults to the main visual only when it is still unset. A subclass
                // that sets AttachVisual before MainVisual keeps its own value.
                if (this.AttachVisual == null)
                {
                    this.AttachVisual = value;
                }
            }
        }

        /// <summary>Gets or sets the attach visual.</summary>
        protected internal virtual ModelVisual3D AttachVisual { get; set; }

        /// <summary>Gets the root.</summary>
        protected Spatial Root
        {
            get
            {
                Spatial result = this;
                while (result.Parent != null)
                {
                    result = result.Parent;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        protected internal Spatial Parent { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether is valid.
        /// </summary>
        public bool IsValid { get; protected set; }

        #endregion

        /// <summary>The initialize spatial.</summary>
        protected abstract void InitializeSpatial();

        /// <summary>The update data.</summary>
        protected abstract void UpdateData();

        /// <summary>The update spatial.</summary>
        protected abstract void UpdateSpatial();

        /// <summary>The attach.</summary>
        internal void Attach()
        {
            this.OnAttach();
        }

        /// <summary>The on attach.</summary>
        protected abstract void OnAttach();

        /// <summary>The detach.</summary>
        internal void Detach()
        {
            this.OnDetach();
        }

        /// <summary>The on detach.</summary>
        protected abstract void OnDetach();

        /// <summary>The validate.</summary>
        protected internal abstract bool Validate();

        /// <summary>Gets the interaction model.</summary>
        protected internal InteractionModel InteractionModel { get; private set; }
    }
}
