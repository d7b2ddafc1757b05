using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Serialization;
using NLog;


namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Represents a set of fine granular named parameters as key-value-pair. All parameter values are complex objects.
    /// The keys can be of any type. However, when accessing a key, the key type must be the same as in the setter.
    /// </summary>
    [DataContract]
    public class ParameterCollection : IParameterCollection
    {
        #region -- Fields --

        /// <summary>Holds the whole container: parameter name --> value objects</summary>
        private Dictionary<string, ParameterValue> parameters = new Dictionary<string, ParameterValue>();

        /// <summary>Allow internal access to the location of this parameter

        /// It used to located orphane sample (On Extensible Module, the Source location of a Sample might not exist
        /// anymore, but the original position needs to be referenced).</summary>
        internal ISamplePosition SampleLocation { get; set; }

        /// <summary>Reference to the parent (source) object which this parameter collection belongs to.</summary>
        /// <remarks>
        /// This field will be automatically assigned by the parent.
        /// Trough this reference there can be a tree structure between software objects.
        /// </remarks>
        internal IDriverObject Parent;

        #endregion

        /// <summary>Logger class used to log all kind of stuff.</summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Root name passed to PalPlusDataContractSerializer by both FromXml and ToXml, so XML
        /// written by one can be read back by the other.
        /// </summary>
        private static readonly string Header = "ParameterCollection";

        #region -- Tracing --

        /// <summary>Support for auto tracing.</summary>
        /// <returns>Parameters in a human readable form.</returns>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.AppendFormat("[{0}: ", Header);

            // Ordering by key, ignoring case, makes the trace output stable regardless of the
            // dictionary's insertion order.
            foreach (KeyValuePair<string, ParameterValue> parameter in this.parameters.OrderBy(parameter => parameter.Key, StringComparer.OrdinalIgnoreCase))
            {
                ret.AppendLine();
                ret.Append('\t');
                ret.Append(parameter.Key);
                ret.Append('=');
                ret.Append(parameter.Value);
                ret.Append(' ');
            }

            ret.Append("]");
            return ret.ToString();
        }

        #endregion



        #region Class: ParameterValue

        /// <summary>
        /// Holds two views of one parameter: PalPlusValue is what goes to the host and into XML,
        /// DriverValue is the richer driver-side object returned by the indexer and GetObject. For
        /// plain values both fields refer to the same object.
        /// </summary>
        internal class ParameterValue
        {
            internal object PalPlusValue;
            internal object DriverValue;

            internal ParameterValue(object value)
            {
                this.PalPlusValue = value;
                this.DriverValue = value;
            }

            internal ParameterValue(object palPlusvalue, object driverValue)
            {
                this.PalPlusValue = palPlusvalue;
                this.DriverValue = driverValue;
            }

            /// <summary>
            /// Copies the two references but not the objects they point to; this gives each
            /// collection its own holder, so later replacing a value in one collection does not
            /// affect the other.
            /// </summary>
            internal ParameterValue(ParameterValue value)
            {
                this.PalPlusValue = value.PalPlusValue;
                this.DriverValue = value.DriverValue;
            }

            /// <summary>Support for auto tracing.</summary>
            /// <returns>The value in a human readable form.</returns>
            public override string ToString()
            {
                // Prefers the host value, then the driver value, and falls back to the type name
                // when both are null.
                return this.PalPlusValue != null ? this.PalPlusValue.ToString() : this.DriverValue != null ? this.DriverValue.ToString() : base.ToString();
            }
        }

        #endregion

        #region FromPalPlusDictionaryValues

        /// <summary>
        /// Translate a PalPlus DataContainer.value.parameters to a Driver ParameterCollection. This is used to
        /// pass job related parameters from PalPlus to driver implementations as part of the executeJobAsync
        /// operation. Searches for particular value objects and converts them to driver entities. All other values are
        /// converted to simple values. Null values are ignored.
        /// </summary>
        /// <param name="dataDict">data.value.parameter dictionary</param>
        /// <returns>The driver specific parameter collection</returns>
        public static ParameterCollection FromPalPlusDictionaryValues(IDictionary<string, object> dataDict)
        {
            return FromPalPlusDictionaryValues(dataDict, true);
        }

        /// <summary>
        /// Translate a PalPlus DataContainer.value.parameters to a Driver ParameterCollection.
        /// </summary>
        /// <param name="dataDict">data.value.parameter dictionary</param>
        /// <param name="filterNullValues">true to ignore dict entries whose value is null, false to add them as null parameters</param>
        /// <returns>The driver specific parameter collection</returns>
        public static ParameterCollection FromPalPlusDictionaryValues(IDictionary<string, object> dataDict, bool filterNullValues)
        {
            ParameterCollection collection = new ParameterCollection();
            foreach (KeyValuePair<string, object> entry in dataDict)
            {
                // When filtering is off, a null entry is still stored through SetValue, which
                // keeps the key with a null holder so HasParameter reports true.
                if (filterNullValues && entry.Value == null)
                    continue;

                // Goes through the host-value path so that host quantities, vectors, cuboids and
                // machine object references become driver entities.
                collection.SetPalPlusValueObjectInternal(entry.Key, entry.Value);
            }
            return collection;
        }

        #endregion

        public object this[string parameterName]
        {

            get
            {
                ParameterValue value = GetParameterValueObject(parameterName);
                if (value == null)
                    return null;

                // Returns null both for a missing key and for a key stored as null; HasParameter
                // tells the two apart.
                return value.DriverValue;
            }
            set
            {
                SetValue(parameterName, value);       
            }
        }

        /// <summary>
        /// Remove all parameter from the container
        /// </summary>
        public void Clear()
        {
            parameters.Clear();
        }

        /// <summary>
        /// Returns a dictionary of all parameter objects in the data.value.parameter related context of PalPlus.

        /// </summary>
        /// <returns>Dictionary</returns>
        public Dictionary<string, object> ToPalPlusDictionaryValues()
        {
            // Keys stored with a null holder stay in the result with a null value instead of being
            // dropped.
            return parameters.ToDictionary(key => key.Key
           , value => (value.Value == null) ? null : value.Value.PalPlusValue); 
        }

        public IEnumerable< string>  ParameterNames { 
            get
            {
                return parameters.Keys;
            }
        }

        public int Count {
            get
            {
                return parameters.Count;
            }
        }

        /// <summary>
        /// Initializes an empty parameter collection.
        /// </summary>
        public ParameterCollection()
        {
        }

        /// <summary>
        /// Copy constructor, initialize with copy of parameters from other mpc
        /// </summary>
        /// <param name="other"></param>
        public ParameterCollection(ParameterCollection other)
        { 
            if (other == null)
                throw new ArgumentNullException("other");
                
            // Goes through SetValues so each entry gets its own ParameterValue holder instead of
            // sharing one with the source.
            SetValues(other);
        }

        // copy values (it will iterate and create copies of the dictionary because otherwher it will modify the dict while iterating. 
        public void SetValues(ParameterCollection other)
        { 
            if(other == null)
                throw new ArgumentNullException("other");
                
            // Entries are merged into the existing dictionary: keys not present in the other
            // collection are left as they are, and keys present in both are overwritten.
            foreach (KeyValuePair< string, ParameterValue > entry in other.parameters)
            { 
                if(entry.Value == null)
                {   
                    parameters[entry.Key] = null;
                }
                else
                { 
                    //Don't copy param value reference!
                    parameters[ entry.Key] = new ParameterValue( entry.Value );
                }
            }
        }

        /// <summary>

        /// Add / Set a value object using a key of type string. This method allows setting of
        /// value objects which are not natively supported by Pal++ parameters.
        /// </summary>
        /// <param name="parameterName">name of the value entry</param>
        /// <param name="palPlusValueObject">palplus data type - values will be read from this value object</param>
        /// <param name="driverValueObject">driver data type, this type will be usedzas a cache and can be more specific</param>
        internal void SetValueObjectInternal(string parameterName, object palPlusValueObject, object driverValueObject)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            if (palPlusValueObject == null)
                throw new ArgumentNullException("palPlusValueObject");

            if (driverValueObject == null)
                throw new ArgumentNullException("driverValueObject");


            // Replaces any earlier value under the same name; keys are case-sensitive because the
            // dictionary uses the default string comparer.
            parameters[parameterName] = new ParameterValue(palPlusValueObject, driverValueObject);
        }

        /// <summary>Add / Set a value object using a key of type string. This method allows setting of
        /// value objects which are not natively supported by Pal++ parameters such as
        /// ValueWithUnit (Double + Unit).
        /// Use this when the palplus and the driver object are the same.
        /// </summary>
        /// <param name="parameterName">name of the value entry</param>
        /// <param name="driverValueObject">driver data type, this type will be usedzas a cache and can be more specific</param>
        internal void SetValueObjectInternal(string parameterName, object driverValueObject)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

                  if (driverValueObject == null)
                throw new ArgumentNullException("driverValueObject");

            parameters[parameterName] = new ParameterValue(driverValueObject);
        }

         
        /// <summary>Add / Set a value object using a key of type string. This method allows setting of
        /// value objects.</summary>
        /// <param name="parameterName">name of the value entry</param>
        /// <param name="value">the value as Object</param>
        /// <exception cref="ArgumentException">The <paramref name="value" /> is a not supported type.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="parameterName" /> is <see langword="null" />.</exception>
        public void SetValue(string parameterName, object value)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            // A null value is stored as a null holder so the key still exists; all typed getters
            // then report the parameter as not defined.
            if (value == null)
            {
                parameters[parameterName] = null;
                return;
            }

            // The richer types are checked first so that each is stored with its own host-side
            // form; anything else must be IConvertible or a Guid.
            if (value is Entities.Quantity)
            {
                SetValue(parameterName, (Entities.Quantity)value);
                return;
            }
            if (value is IModuleReference)
            {
                SetValue(parameterName, (IModuleReference)value);
                return;
            }
            if (value is Uri)
            {
                SetValue(parameterName, (Uri)value);
                return;
            }
            if (value is Entities.EuclideanVector)
            {
                SetValue(parameterName, (Entities.EuclideanVector)value);
                return;
            }
            if (value is Entities.EuclideanCuboid)
            {
                SetValue(parameterName, (Entities.EuclideanCuboid)value);
                return;
            }

            // Only IConvertible values (numbers, strings, bools, dates, enums) and Guids are
            // accepted as plain values; any other type is rejected here.
            if (!(value is IConvertible) && !(value is Guid))
                throw new ArgumentException(String.Format("Parameter [{0}] specified value type [{1}] is not supported.", parameterName, value.GetType()));

            SetValueObjectInternal(parameterName, value);
        }

        /// <summary>
        /// Setter function for country-specific floating point number
        /// </summary>
        /// <param name="parameterName">the parameter name</param>
        /// <param name="value">value of the floating point parameter</param>
        public void SetValue(string parameterName, double value)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            SetValueObjectInternal(parameterName, value);
        }

        /// <summary>
        /// Sets the parameter value with a  module reference.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        public void SetValue( string parameterName, IModuleReference value )
        {
            if (parameterName == null)
                throw new ArgumentNullException( "parameterName" );
            if (value == null)
            {
                parameters[parameterName] = null;
                return;
            }
            // A vial reference is stored as itself on both sides, while any other module reference
            // sends only its Address URI to the host.
            IVialReference vialReference = value as IVialReference;
            if (vialReference != null)
            {
                SetValueObjectInternal( parameterName, (object)vialReference, (object)vialReference );
            }
            else
            {
                SetValueObjectInternal( parameterName, (object)value.Address, (object)value );
            }
        }

        /// <summary>
        /// Sets the parameter value with a URI reference.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        public void SetValue( string parameterName, Uri value )
        {
            if (parameterName == null)
                throw new ArgumentNullException( "parameterName" );
            if (value == (Uri)null)
            {
                parameters[parameterName] = null;
            }
            else
            {
                SetValueObjectInternal( parameterName, value );
            }
        }

        /// <summary>
        /// Setter function for country-specific floating point number 
        /// </summary>
        /// <param name="parameterName">the parameter name</param>
        /// <param name="value">value of the floating point parameter</param>
        public void SetValue(string parameterName, float value)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            SetValueObjectInternal(parameterName,value);
        }

        /// <summary>
        /// Setter function for country-specific integer numbers
        /// </summary>
        /// <param name="parameterName">the parameter name</param>
        /// <param name="value">value of the integet parameter</param>
        public void SetValue(string parameterName, int value)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            SetValueObjectInternal(parameterName,value);
        }

        /// <summary>
        /// Setter function Boolean values
        /// </summary>
        /// <param name="parameterName">the parameter name</param>
        /// <param name="value">value of the boolean</param>
        public void SetValue(string parameterName, bool value)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");
 
            SetValueObjectInternal(parameterName,value);
        }

        /// <summary>
        /// Sets a parameter value with string.
        /// </summary>
        /// <remarks>
        /// Long strings may be shortened during transfer in palplus. In this case the returned can be longer than recevived.
        /// </remarks>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        /// <seealso cref="GetValue(string)"/>
        /// <seealso cref="SetValue(string, object)"/>
        public void SetValue(string parameterName, string value)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            if (value == null)
            {
                parameters[parameterName] = null;
                return;
            }

            SetValueObjectInternal(parameterName, value);
            return;
        }

        /// <summary>
        /// Sets the parameter with a country specific floating point number to a floating point unit quantity.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        public void SetValue(string parameterName, double value, string unit)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            // With a null or empty unit the value is stored as a plain double instead of a
            // Quantity.
            if (String.IsNullOrEmpty(unit))
            {
                SetValue(parameterName, value);
                return;
            }
            SetValue(parameterName, new Entities.Quantity(value, unit));
        }

        /// <summary>
        /// Sets the parameter with a quantity.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="quantity">The quantity.</param>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        public void SetValue(string parameterName, Entities.Quantity quantity)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            if (quantity == (Entities.Quantity)null)
            {
                parameters[parameterName] = null;
                return;
            }
            // The host receives the wrapped unit quantity, while getters asking for
            // Entities.Quantity get the driver entity back.
            SetValueObjectInternal(parameterName, quantity.QuantityObject, quantity);
        }

        /// <summary>
        /// Sets the parameter with an euclidean vector.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="vector">The vector.</param>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        public void SetValue(string parameterName, EuclideanVector vector)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            if (vector == null)
            {
                parameters[parameterName] = null;
                return;
            }

            SetValueObjectInternal(parameterName, vector.VectorObject, vector);
        }

        /// <summary>
        /// Sets the parameter with a cuboid.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="cuboid">The cube.</param>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        public void SetValue(string parameterName, EuclideanCuboid cuboid)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            if (cuboid == null)
            {
                parameters[parameterName] = null;
                return;
            }

            SetValueObjectInternal(parameterName, cuboid.CuboidObject, cuboid);
        }

        /// <summary>
        /// Gets the value of a parameter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The value.</returns>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        /// <seealso cref="SetValue(string, object)"/>
        public T GetValue<T>(string parameterName)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            T value;
            // The bool result is ignored, so a missing or null parameter returns default(T), for
            // example 0 or null. A type mismatch still throws a DriverException.
            TryGetValue(parameterName, out value);
            return value;
        }

        public bool IsQuantity(string parameterName)
        {
            ParameterValue value;
            // False for a missing key, for a null holder, and for a plain double that was stored
            // without a unit.
            if (parameters.TryGetValue(parameterName, out value) && (value!=null && value.DriverValue is Entities.Quantity))
                return true;

            return false;
        }
        /// <summary>
        /// Tries the get value.
        /// </summary>

        /// <typeparam name="T"></typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="resultValue">The value.</param>
        /// <returns><code>false</code> if the parameter was not found. The value is unchanged.</returns>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        public bool TryGetValue<T>(string parameterName, out T resultValue)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            return TryGetValueInternal(parameterName, out resultValue);
        }



        /// <summary>
        /// Tries the get value internal.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="resultValue">The value.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">parameterName</exception>
        private bool TryGetValueInternal<T>(string parameterName, out T resultValue)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            ParameterValue value;
            // Reports a missing key and a null holder the same way: it returns false with
            // default(T).
            if (!parameters.TryGetValue(parameterName, out value))
            {
                resultValue = default(T);
                return false;
            }
            if (value == null)
            {
                // a not-defined value
                resultValue = default(T);
                return false;
            }
            try
            { 
                // first try to get user expected conversion, there ar four special driver parameter that must be retrievable as something different than the palplus value object
                if (typeof(T) == typeof(Entities.Quantity) || typeof(T) == typeof(Entities.EuclideanVector) || typeof(T) == typeof(Entities.EuclideanCuboid) || typeof(T) == typeof(IModule))
                {
                    resultValue = (T)value.DriverValue;
                    return true;
                }
                if (typeof(T) == typeof(Uri))
                {
                    // For a module reference, the host value is the Address URI. Any other stored
                    // value is cast directly and must itself be a Uri.
                    var uriRef = value.DriverValue as IModuleReference;
                    if (uriRef != null)
                    {
                        resultValue = (T)value.PalPlusValue;
                        return true;
                    }
                    else
                    {
                        resultValue = (T)value.DriverValue;
                        return true;
                    }
                }
                if (typeof(T) == typeof(IModuleReference))
                {
                    // A value stored as a raw Uri is turned into a module reference when it is
                    // read.
                    var uriRef = value.DriverValue as Uri;
                    if (uriRef != null)
                    {
                        resultValue = (T)(object)ModuleReference.FromAddress(uriRef);
                        return true;
                    }
                    else
                    {
                        resultValue = (T)value.DriverValue;
                        return true;
                    }
                }
            }
            catch (InvalidCastException ice)
            {
                throw new DriverException(String.Format("The parameter type {0} is not of the requested type {1}.",
                    value.DriverValue != null ? value.DriverValue.GetType().Name : "none"
                    , typeof(T)), ice);
            }

            // then try pal++ conversion
            object returnValue = UnitConverter.ToValue(value.PalPlusValue);

            // then throw, if we cannot convert it. 
            if (!(returnValue is T))
            {
                throw new DriverException(String.Format("The parameter type {0} is not of the requested type {1}.",
                returnValue != null ? returnValue.GetType().Name : "none"
                , typeof(T)));
            }

            resultValue = (T)returnValue;
            return true;

        }

        /// <summary>Gets the parameter value based upon a key of type string.</summary>
        /// <param name="parameterName">name of the value entry</param>
        /// <returns>null if the parameter does not exists</returns>
        ///<exception cref="ArgumentNullException"><paramref name="parameterName" /> is <see langword="null" />.</exception>
        internal ParameterValue GetParameterValueObject(string parameterName)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            ParameterValue value;
            if (!this.parameters.TryGetValue(parameterName, out value))
                return null;

            return value;
        }



        /// <summary>Gets the value object.</summary>
        /// <param name="parameterName">The key.</param>
        /// <returns>The object value.</returns>
        /// <exception cref="ArgumentNullException">key</exception>
        public Object GetObject(string parameterName)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            ParameterValue value = this.GetParameterValueObject(parameterName);
            if (value == null)
                return null;

            return value.DriverValue;
        }


        /// <summary>Gets a value.</summary>
        /// <param name="parameterName">The key.</param>
        /// <returns>the value as object</returns>
        /// <exception cref="ArgumentNullException">key</exception>
        public object GetValue(string parameterName)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            ParameterValue value = this.GetParameterValueObject(parameterName);
            if (value == null)
                return null;
            // Vectors and cuboids are returned as driver entities. Every other type, including
            // quantities, goes through UnitConverter, so a quantity comes back as its converted
            // plain value.
            if (value.DriverValue is EuclideanVector)
                return (EuclideanVector)value.DriverValue;
            if (value.DriverValue is EuclideanCuboid)
                return (EuclideanCuboid)value.DriverValue;

            return UnitConverter.ToValue(value.PalPlusValue);
        }

        /// <summary>
        /// Gets the value of the specified unit quantity.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="unit">The unit: e.g as "mL".</param>
        /// <returns>The value in the requested unit.</returns>
        /// <exception cref="ArgumentNullException">
        /// parameterName 
        /// or unit
        /// </exception>
        /// <exception cref="DriverException">Parameter with the name does not exist.</exception>
        /// <exception cref="DriverException">Parameter with the name does not refer to a unit value quantity.</exception>
        public double GetValue(string parameterName, string unit)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");
            if (String.IsNullOrEmpty(unit))
                throw new ArgumentNullException("unit");

            // A key stored as null is reported here the same way as a missing key.
            object obj = this.GetPalPlusValueObjectInternal(parameterName);
            if (obj == null)
                throw new DriverResourceNotAvaiableException("The collection does not contain the specified parameter.");
            // Converts to the requested unit; what happens when the units don't match or the value
            // is not a quantity is left to UnitConverter.
            return UnitConverter.ConvertTo(obj, unit);
        }

        /// <summary>
        /// Gets or set the unit of the unit-value quantity.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The unit.</returns>
        /// <exception cref="ArgumentNullException">
        /// parameterName 
        /// or value
        /// </exception>
        /// <exception cref="DriverException">Parameter with the name does not exist.</exception>
        /// <exception cref="DriverException">Parameter with the name does not refer to a unit value quantity.</exception>
        [Obsolete("Use GetValue<Quantity>(paramName).Unit instead. You may want to check first IsQuantity(paramName). The Quantity contains both value and unit")]
        public string GetUnit(string parameterName)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");
            object obj = this.GetPalPlusValueObjectInternal(parameterName);
            if (obj == null)
                throw new DriverResourceNotAvaiableException("The collection does not contain the specified parameter.");
            return UnitConverter.GetUnit(obj);
        }


        public bool HasParameter(string parameterName)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            return parameters.ContainsKey(parameterName);

        }

        public bool RemoveParameter(string parameterName)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            return parameters.Remove(parameterName);

        }

        /// <summary>Sets an parameter value based upon a key of type string directy from PalPlus. Any converstion is omited and
        /// no automatic detection of cache value type will be done.
        /// </summary>
        /// <param name="parameterName">name of the value entry</param>
        /// <param name="palPlusValueObject">palplus value object</param>
        internal void SetPalPlusValueObjectInternal(string parameterName, object palPlusValueObject)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            // Converts host types into their driver entities so that DriverValue holds the richer
            // type. Unknown types go to SetValue(object), which throws for anything that is not
            // IConvertible or a Guid.
            if (palPlusValueObject is Telbezo.Palplus.Base.Units.Quantity)
            {
                SetValue(parameterName, new Entities.Quantity((Telbezo.Palplus.Base.Units.Quantity)palPlusValueObject));
                return;
            }
            if (palPlusValueObject is Vector)
            {
                SetValue(parameterName, new Entities.EuclideanVector((Vector)palPlusValueObject));
                return;
            }
            if (palPlusValueObject is Cuboid)
            {
                SetValue(parameterName, new Entities.EuclideanCuboid((Cuboid)palPlusValueObject));
                return;
            }
            var machineObjectRef= palPlusValueObject as MachineObjectReference;
            if (machineObjectRef!=null)
            {
                SetValue(parameterName, ModuleReference.FromAddress((machineObjectRef).Address));
                return;
            }

            SetValue(parameterName, palPlusValueObject);
        }

        /// <summary>Gets an parameter value based upon a key of type string directy from PalPlus. Any converstion is omited and
        /// no automatic detection of cache value type will be done.
        /// </summary>
        /// <param name="parameterName">name of the value entry</param>
        /// <returns>null if the parameter does not exists</returns>
        /// <exception cref="ArgumentNullException"><paramref name="parameterName" /> is <see langword="null" />.</exception>
        internal object GetPalPlusValueObjectInternal(string parameterName)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            ParameterValue value;
            if (!this.parameters.TryGetValue(parameterName, out value))
            {
                return null;
            }
            if (value == null)
            {
                return null;
            }
            else
            {
                return value.PalPlusValue;
            }
        }

        /// <summary>
        /// Creates a ParameterCollection object from our newly created driver parameter definition objects.
        /// </summary>
        /// <param name="definition"></param>
        /// <param name="machineObject"></param>
        internal void SetPalPlusParameterContainer(IParameterDefinitionContainer definition, IParameterContainer machineObject)

        {
            if (machineObject == null)
            {
                logger.Error("machineObject is null!");
                return;
            }
            // The whole refresh runs under a lock on machineObject so that it reads a consistent
            // set of values from it.
            lock (machineObject)
            {
                //update the prameter cache for all parameter definitions
                foreach (IParameterDefinition paramDef in definition)
                {

                    var nativeDefinition = paramDef as DriverParameterDefinition;
                    // Skips definitions that are not DriverParameterDefinition and those whose
                    // values the driver calculates itself.
                    if (nativeDefinition == null || nativeDefinition.ValueHandling == DriverParameterValueHandling.DriverCalculatedValue)
                        continue;

                    // unused parameters are not sent to the driver, so they are skipped
                    if (machineObject.DescriptionContainer != null && !machineObject.DescriptionContainer.HasParameter(nativeDefinition.Name))
                        continue;

                    Object driverObject = null;

                    // go and read parameter to cache save type
                    ActivityResultData result = machineObject as ActivityResultData;
                    // Activity results are read through GetParameter, and a missing entry there
                    // gives null without throwing.
                    if (result != null)
                    {
                        driverObject = result.GetParameter(nativeDefinition.Name, false)?.Value;
                    }
                    else
                    {
                        try
                        {
                            // The reading method depends on the declared value type. Any read
                            // failure is turned into null, and the null then removes the parameter
                            // below.
                            if (nativeDefinition.HasUnit)
                            {
                                if (nativeDefinition.ValueType == typeof(Double))
                                {
                                    // this is faster then GetValue<Quantity>(..)
                                    driverObject = machineObject.GetQuantity(nativeDefinition.Name);
                                }
                                else if (nativeDefinition.ValueType == typeof(Entities.EuclideanCuboid))
                                {
                                    driverObject = machineObject.GetValue<Cuboid>(nativeDefinition.Name); // faster without unit
                                }
                                else if (nativeDefinition.ValueType == typeof(Entities.EuclideanVector))
                                {
                                    driverObject = machineObject.GetValue<Vector>(nativeDefinition.Name);
                                }
                                else
                                {
                                    driverObject = machineObject.GetQuantity(nativeDefinition.Name); //try quantity and hope you can convert
                                }
                            }
                            else
                            {
                                driverObject = machineObject.GetValue(nativeDefinition.Name);
                            }

                        }
                        catch (Exception)
                        {
                            driverObject = null;
                        }
                    }
                    if (driverObject == null)
                    {
                        // make sure we have clean collection
                        this.RemoveParameter(nativeDefinition.Name);
                    }
                    else
                    {
                        try
                        {
                            // A value that cannot be stored is only logged, so one bad parameter
                            // does not stop the refresh of the rest; any value the collection held
                            // before under that name is kept.
                            this.SetPalPlusValueObjectInternal(nativeDefinition.Name, driverObject);
                        }
                        catch (Exception e)
                        {
                            logger.Error("Parameter {0} has an invalid value: {1}. {2}", nativeDefinition.Name, driverObject, e.Message);
                        }

                    }


                }
            }
  
        }

  
        /// <summary>reads a parameter collection from a xml stream</summary>
        public static ParameterCollection FromXml(Stream xmlStream)
        {
            if (xmlStream == null)
                throw new ArgumentNullException("xmlStream");

            PalPlusDataContractSerializer serializer = new PalPlusDataContractSerializer(Header);
            ParameterCollection collection = new ParameterCollection();

            // The instanceof Uri is definitely IModuleReference
            foreach (KeyValuePair<string, object> entry in serializer.ReadObject<Dictionary<string, object>>(xmlStream))
            {
                object value = entry.Value;
                // The comment above states that in this XML every Uri is a module reference. If
                // the conversion fails, the value falls back to being stored as a plain Uri.
                if (value is Uri)
                {
                    try
                    {
                        collection.SetValue(entry.Key, ModuleReference.FromAddress((Uri)value));
                        continue;
                    }
                    catch (Exception) 
                    { 
                        if (logger.IsTraceEnabled)
                            logger.Warn("Uri cannot be converted to IModuleReference, remaining Uri as Uri.");
                    }
                }
                collection.SetPalPlusValueObjectInternal(entry.Key, value);
            }
            return collection;
        }

        /// <summary>writes the parameter collection to a xml stream</summary>
        public void ToXml(Stream xmlStream)
        {
            if (xmlStream == null)
                throw new ArgumentNullException("xmlStream");

            PalPlusDataContractSerializer serializer = new PalPlusDataContractSerializer(Header);
            Dictionary<string, object> map = new Dictionary<string, object>();
            foreach (KeyValuePair<string, ParameterValue> entry in parameters)
            {
                string key = entry.Key;
                object value = null;
                if (entry.Value != null)
                {
                    value = entry.Value.PalPlusValue;
                }
                // Only host values are written, so driver-only detail is rebuilt from them when
                // the XML is read back.
                map[key] = value;
            }
            serializer.WriteObject(xmlStream, map);
        }

        /// <summary>
        /// Lets the data contract serializer carry the whole collection as one XML string, because
        /// the dictionary field itself is not a data member.
        /// </summary>
        [DataMember]
        string DataContractSerializableXmlValue
        {
            get
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    ToXml(stream);
                    return  Encoding.UTF8.GetString(stream.ToArray());
                    
                }
            }
            set
            {
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(value)))
                {
                    var pc =FromXml(stream);
                    // During data contract deserialization field initializers do not run, so the
                    // dictionary can still be null here.
                    if(parameters==null)
                        parameters = new Dictionary<string, ParameterValue>();
                    SetValues(pc);
                }
            }
        }
    }
}
