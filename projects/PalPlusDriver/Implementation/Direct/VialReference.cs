/*
 * Represents one vial position on a tray, given by a tray reference and an index, as a module
 * reference whose underlying machine object, the source, may be resolved later. The three
 * constructors set the mode. A reference built from the tray alone cannot act volatile. One built
 * with a session resolves its source from the session on first access. One built with a volatile
 * vial holds its source from the start. Validation clones replace the source with a locally built
 * placeholder. Equality and hashing use ObjectId, which is a fresh GUID for each instance and each
 * clone, not the tray position.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Text;
using NLog;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    /// <summary>
    ///     Interface to a Vial module reference
    /// </summary>
    internal class VialReference : IModuleReference, IVialReference
    {

        #region Data
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Null until resolved; whether it is set is exactly what IsVolatile reports.
        /// </summary>
        private ModuleReference _source; 
        private readonly DirectExecutionSession _session;
        /// <summary>
        /// Set only on clones from CloneForValidation; it makes Source build a placeholder instead
        /// of calling the session.
        /// </summary>
        private bool _validationOnly;
        /// <summary>
        /// Built from the tray's ObjectId and the index, so a clone keeps the same key even though
        /// its ObjectId changes.
        /// </summary>
        internal readonly string OriginLocationKey;

        private readonly bool _canActVolatile;
        private readonly bool _isLateResolving;
        public const string TypeName = "VialDescription";


        #endregion

        #region Construction

        /// <summary>
        /// The tray is checked first because the key and the name are both built from it.
        /// </summary>
        internal VialReference(IModuleReference tray, int index)
        {
            if (tray == null)
            {
                throw new ArgumentNullException("tray");
            }
            Index = index;
            Tray = tray;
            // For a tray whose ObjectId prints as G and index 3, the key is "G:3".
            OriginLocationKey = ToKey(Tray, index);
            Name = string.Format("VialReference_{0}_{1}", Tray.Name, Index);
            // Each construction gets a new identity, so two references to the same tray slot are
            // not equal.
            ObjectId = Guid.NewGuid();
            _canActVolatile = false;
            _validationOnly = false;
            _isLateResolving = false;
        }

        /// <summary>
        /// Leaves _source null, so the first read of Source asks the session to create the object.
        /// </summary>
        internal VialReference(DirectExecutionSession session, IModuleReference tray, int index)
            : this(tray, index)
        {
            // Late Resolving Source
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            _session = session;
            _canActVolatile = true;
            _validationOnly = false;
            _isLateResolving = true;
        }

        /// <summary>
        /// Wraps the given volatile vial as the source at once, so IsVolatile is true from
        /// construction.
        /// </summary>
        internal VialReference(DirectExecutionSession session, MachineObjectReference volatileVial, IModuleReference tray, int index)
            : this(tray, index)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            if (volatileVial == null)
            {
                throw new ArgumentNullException("volatileVial");
            }
            _session = session;
            _source = new ModuleReference(volatileVial);
            _canActVolatile = true;
            _validationOnly = false;
            _isLateResolving = false;
        }

        #endregion

        #region IVialReference/IModuleReference
        public static string ToKey(IModuleReference trayReference, int index)
        {
            return trayReference.ObjectId + ":" + index;
        }
        /// <summary>
        /// Null maps to null; otherwise reading Address may resolve the source through the session.
        /// </summary>
        public static explicit operator Uri(VialReference reference)
        {
            if (reference == null)
            {
                return null;
            }
            return reference.Address;
        }

        public int Index
        {
            get;
            private set;
        }

        public IModuleReference Tray
        {
            get;
            private set;
        }

        /// <summary>
        /// Throws ArgumentException when there is no session, and DriverOperationFailedException
        /// when the session returns no object.
        /// </summary>
        private void CreateVolatileVialSource()
        {
            if (_session == null)
            {
                throw new ArgumentException("Cannot create VialReference for NoneVolatile Vial [" + Name + "] !");
            }
            MachineObjectReference newSource = _session.CreateVolatileObjectReference(Tray, Index);
            if (newSource != null)
            {
                _source = new ModuleReference(newSource);
                logger.Trace("Aquired VialSource [{0}] from Session:[{2}] for : New Source={1} ", Name, _source, _session.Name);
            }
            else
            {
                throw new DriverOperationFailedException("Cannot create VialReference for [" + Name + "]!");
            }

        }

        public IModuleReference Source
        {
            get
            {
                // Holding the lock means concurrent first reads create the source only once.
                lock (this)
                {
                    if ((_source == null) && _session != null)
                    {
                        // A validation clone never calls the session; it caches a placeholder with
                        // a "Validation_" name prefix and a new GUID.
                        if (_validationOnly)
                        {
                            MachineObjectReference reference = MachineObjectReference.FromObject(TypeName, "Validation_" + Name, Guid.NewGuid());
                            _source = new ModuleReference(reference); 
                            return _source;
                        }
                        CreateVolatileVialSource();
                    }
                }
                // Only a reference with neither a session nor a source reaches this point with
                // null, because a failed session resolution has already thrown.
                if(_source == null)
                {
                    throw new DriverResourceException(string.Format("The [{0}] does not support volatile objects!", Tray.Name)); 
                }
                return _source;
            }
        }

        /// <summary>
        /// Forces the source to resolve; the cast holds because every assignment to _source here
        /// creates a ModuleReference.
        /// </summary>
        internal MachineObjectReference ReferenceObject
        {
            get { return ((ModuleReference)Source).ReferenceObject; }
        }

        /// <summary>
        /// Reads the field without resolving it, so a late-resolving reference reports false until
        /// Source has been read.
        /// </summary>
        public bool IsVolatile
        {
            get { return _source != null; }
        }

        public bool IsLateResolvingSource
        {
            get { return _isLateResolving; }
        }

        public bool CanActVolatile
        {
            get { return _canActVolatile; }
        }

        public Uri Address
        {
            get
            {
                return Source.Address;
            }
        }

        public string ModuleTypeName
        {
            get { return TypeName; }
        }

        public bool IsCapabilityReference
        {
            get { return false; }
        }

        public bool IsDescriptionReference
        {
            get { return false; }
        }

        public bool IsObjectReference
        {
            get { return true; }
        }

        public bool IsUniqueReference
        {
            get { return true; }
        }

        public string Name
        {
            get;
            private set;
        }

        public Guid ObjectId
        {
            get;
            private set;
        }

        #endregion
        #region Overrides
        /// <summary>
        /// Any IVialReference with the same ObjectId is equal; tray and index are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            IVialReference reference = obj as IVialReference;
            if (reference == null)
            {
                return false;
            }

            return object.Equals(this.ObjectId, ((IModuleReference)reference).ObjectId);
        }

        public override int GetHashCode()
        {
            return ObjectId.GetHashCode();
        }

        /// <summary>
        /// The flags mean $VOT for a resolved source, $LRS for late resolving and $CAV for can act
        /// volatile.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("[VialReference: "); 
            if (_validationOnly)
                s.Append("<Validation>"); 
            s.Append("("); 
            if (this.IsVolatile)
                s.Append("$VOT");
            if(this.IsLateResolvingSource)
                s.Append("$LRS");
            if (this.CanActVolatile)
                s.Append("$CAV");
            s.Append(")"); 

            s.Append(" id="); 
            s.Append(this.ObjectId);
            s.Append("tray=");
            s.Append(this.Tray);
            s.Append(" index=");
            s.Append(this.Index);

            if (this.CanActVolatile)
            {
                if (this.IsVolatile)
                {
                    s.Append(" <VolatileSource=");
                    // Source is read only when it is already resolved, so ToString does not itself
                    // trigger a session call.
                    s.Append(this.Source);
                    s.Append(">");
                }
                else if (this.IsLateResolvingSource)
                    s.Append(" <Late binding Volatile>");
            }
            else
            {
                s.Append(" <Not Volatile>!"); 
            }
                
            s.Append(']');
            return s.ToString();

        } 

        #endregion

        /// <summary>
        /// MemberwiseClone copies the session, tray, index, flags and key, and the clone then gets
        /// its own ObjectId and the validation flag. A resolved source is replaced by a placeholder
        /// carrying the clone's ObjectId, so the clone does not share the original's machine
        /// object. An unresolved source stays null, and Source builds the placeholder when it is
        /// first read.
        /// </summary>
        public VialReference CloneForValidation()
        {
            var validationVialReference = (VialReference)this.MemberwiseClone();
            validationVialReference._validationOnly = true;
            validationVialReference.ObjectId = Guid.NewGuid(); 
            if(_source != null)
            {
                MachineObjectReference reference = MachineObjectReference.FromObject(TypeName, "Validation_" + Name, validationVialReference.ObjectId); 
                validationVialReference._source = new ModuleReference(reference); 
            }
            validationVialReference.Name = string.Format("VialReference<Validate>_{0}_{1}", Tray.Name, Index);
            return validationVialReference; 
        }

    }
}
