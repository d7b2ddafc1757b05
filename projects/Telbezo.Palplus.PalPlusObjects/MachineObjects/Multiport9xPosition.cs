/*
 * Presents a machine data object as a typed model object with an integer index and limit, needle
 * penetration depths and speeds, and a Z tolerance. Each parameter property returns a new
 * ParameterAccessor bound to this instance and a parameter name, and CreateUpdateObject converts
 * the base update object back to this type.
 */
using System;
using System.Windows;
using System.Reflection;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(PalPlusObjects.ModelObjectType.MachineObject, TypeName)]
    public class Multiport9xPosition : Telbezo.Palplus.PalPlusApi.MachineObjectData, ICopyable, ICreatable, IPenetratable, IMoveTarget, ITeachTarget
    {
        /// <summary>
        /// Passed as the second attribute argument above; a public const is compiled into callers,
        /// so they must be rebuilt after a change.
        /// </summary>
        public const string TypeName = "Multiport9xPositionDescription";
        #region context
        #region construction

        internal Multiport9xPosition(Telbezo.Palplus.PalPlusApi.MachineObjectData dataObject) : base((Telbezo.Palplus.PalPlusApi.IMachineObjectData)dataObject)
        {
        }

        public new Multiport9xPosition CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<Multiport9xPosition>(base.CreateUpdateObject());
        }
        #endregion

        private static ModelObjectAttribute Metadata
        {
            get
                {
                // GetCustomAttributes with a type filter returns only ModelObjectAttribute
                // instances, so the as cast does not yield null here; an empty array would instead
                // throw on index 0.
                object[] attributes = typeof(Multiport9xPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false);
                return attributes[0] as ModelObjectAttribute;
                }
        }
        #endregion
        #region public
        
        /// <summary>
        /// Index and MaxIndex are separate integer parameters; this class sets no relation between
        /// them.
        /// </summary>
        public ParameterAccessor<int> Index
        {
            get { return new ParameterAccessor<int>(this, "Index"); }
            }
        
        public ParameterAccessor<double> MaxNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); }
            }
        
        public ParameterAccessor<double> DefNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); }
            }
        
        public ParameterAccessor<double> PenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); }
            }
        
        public ParameterAccessor<double> DepenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); }
            }
        
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
            }
        
        public ParameterAccessor<double> ZTolerance
        {
            get { return new ParameterAccessor<double>(this, "ZTolerance"); }
            }
        
        #endregion
    }
}
