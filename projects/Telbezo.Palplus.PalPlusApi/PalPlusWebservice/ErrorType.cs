using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// An error on the wire: the name of its exception type (a type of Telbezo.Palplus.Base.Exceptions),
    /// its message, and for runtime errors of activities the error code and the localization.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class ErrorType
    {
        /// <summary>
        /// The name of the exception type, for example "PalActivityRuntimeError".
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("message")]
        public string Message { get; set; }

        [XmlAttribute("errorCode")]
        public int ErrorCode { get; set; }

        [XmlAttribute("localizationKey")]
        public string LocalizationKey { get; set; }

        [XmlArrayItem("Argument")]
        public ArgumentType[] Arguments { get; set; }

        /// <summary>
        /// Creates the wire form of an error; null for null.
        /// </summary>
        public static ErrorType FromException(Exception exception)
        {
            if (exception == null)
            {
                return null;
            }
            var error = new ErrorType { Type = exception.GetType().Name, Message = exception.Message };
            var palException = exception as PalException;
            if (palException != null)
            {
                error.ErrorCode = palException.ErrorCodeId;
                error.LocalizationKey = palException.LocalizationKey;
                error.Arguments = ArgumentType.FromArguments(palException.LocalizationArguments);
            }
            return error;
        }

        /// <summary>
        /// Creates the exception of this wire form: a runtime error of an activity, the
        /// <see cref="PalException"/> of the type name, or a <see cref="PalOperationFailedException"/>.
        /// </summary>
        public PalException ToException()
        {
            if (Type == typeof(PalActivityRuntimeError).Name)
            {
                return ToRuntimeError();
            }
            return CreatePalException(Type, Message, null);
        }

        /// <summary>
        /// Creates the runtime error of an activity of this wire form.
        /// </summary>
        public PalActivityRuntimeError ToRuntimeError()
        {
            return new PalActivityRuntimeError(Message, (PalError)ErrorCode, LocalizationKey, ArgumentType.ToArguments(Arguments));
        }

        /// <summary>
        /// Creates the <see cref="PalException"/> named by the type name (a type of
        /// Telbezo.Palplus.Base.Exceptions), or a <see cref="PalOperationFailedException"/> for any other name.
        /// </summary>
        internal static PalException CreatePalException(string typeName, string message, Exception innerException)
        {
            if (!string.IsNullOrEmpty(typeName))
            {
                Type type = typeof(PalException).Assembly.GetType(typeof(PalException).Namespace + "." + typeName, false);
                if (type != null && !type.IsAbstract && typeof(PalException).IsAssignableFrom(type))
                {
                    ConstructorInfo withInner = type.GetConstructor(new[] { typeof(string), typeof(Exception) });
                    if (withInner != null)
                    {
                        return (PalException)withInner.Invoke(new object[] { message, innerException });
                    }
                    ConstructorInfo withMessage = type.GetConstructor(new[] { typeof(string) });
                    if (withMessage != null)
                    {
                        return (PalException)withMessage.Invoke(new object[] { message });
                    }
                }
            }
            return new PalOperationFailedException(message, innerException);
        }
    }
}
