using System;
using System.IO;
using System.Text;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// 	DataLogging PAL+ data packet structure
    /// </summary>
    public struct DataLoggingPacket
    {
        /// <summary>
        /// DataType of the packet
        /// </summary>
        private DataLoggingType dataType;

        /// <summary>
        /// Data value of a packet.
        /// Data types supported are: double, int, float and bool.
        /// </summary>
        private object data;

        /// <summary>
        /// Id of an object/device from which packet was generated.
        /// </summary>
        private Guid objectId;

        /// <summary>
        /// TimeStamp of a packet.
        /// </summary>
        private DateTime timeStamp;

        /// <summary>
        /// Name of an parameter/signal (parameters from both GCB and History directories supported).
        /// </summary>
        private string parameterName;

        /// <summary>
        /// Packet topic simple representation used in data source for fast filtering.
        /// </summary>
        private SubscriptionTopics topic;

        /// <summary>
        /// Id of an object/device from which packet was generated.
        /// </summary>
        public Guid ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        /// <summary>
        /// TimeStamp of a packet.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        /// <summary>
        /// Name of an parameter/signal (parameters from both GCB and History directories supported).
        /// </summary>
        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value; }
        }

        /// <summary>
        /// Packet topic simple representation used in data source for fast filtering.
        /// </summary>
        public SubscriptionTopics Topic
        {
            get { return topic; }
            set { topic = value; }
        }

        /// <summary>
        /// DataType of the packet
        /// </summary>
        public DataLoggingType DataType
        {
            get { return dataType; }
        }

        /// <summary>
        /// Data value of a packet.
        /// Data types supported are: double, int, float and bool.
        /// </summary>
        public object Data
        {
            get { return data; }
            set
            {
                // A null value throws before any field changes, so the packet keeps its previous
                // data.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                data = value;

                // Only exact boxed double, int, float or bool are accepted; other numeric types
                // such as long or decimal throw.
                if (data is double)
                {
                    dataType = DataLoggingType.Double;
                }
                else if (data is int)
                {
                    dataType = DataLoggingType.Int;
                }
                else if (data is float)
                {
                    dataType = DataLoggingType.Float;
                }
                else if (data is bool)
                {
                    dataType = DataLoggingType.Bool;
                }
                else
                {
                    throw new InvalidDataException(string.Format("The specified data type {0} is not supported in Datalogging Subscriptions.", data.GetType()));
                }
            }
        }

        /// <summary>
        /// Creates an instance of DataLoggingPacket
        /// </summary>
        /// <param name="objectId">Device ID</param>
        /// <param name="timeStamp">Date that geneartes this DataLoggingPacket</param>
        /// <param name="parameterName">Name of the parameter to log</param>
        /// <param name="topic">Topic kind</param>
        /// <param name="data">Value of the parameter to log</param>
        public DataLoggingPacket(Guid objectId, DateTime timeStamp, string parameterName, SubscriptionTopics topic, object data) : this()
        {
            // Data is assigned last so its setter also sets dataType, which has no setter of its
            // own.
            ObjectId = objectId;
            TimeStamp = timeStamp;
            ParameterName = parameterName;
            Topic = topic;
            Data = data;
        }

        /// <summary>
        /// Validates a DataLoggingPacket
        /// </summary>
        /// <returns>True if the DataLoggingPacket is valid</returns>
        public bool IsValid
        {
            get
            {
                // Data is not checked, so a default-constructed packet with a name set still
                // counts as valid.
                return ParameterName != null &&
                       Enum.IsDefined(typeof(SubscriptionTopics), (int)Topic);
            }
        }

        public override string ToString()
        {
            var stp = new StringBuilder();
            stp.Append("(");
            stp.Append(ObjectId);
            stp.Append(") at ");
            stp.Append(TimeStamp);
            stp.Append(" [");
            stp.Append(Topic);
            stp.Append("]");
            stp.AppendFormat(" {0}=<{1}>{2}", ParameterName, dataType, Data);
            return stp.ToString();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DataLoggingPacket))
            {
                return false;
            }

            var other = (DataLoggingPacket)obj;

            if (!this.ObjectId.Equals(other.ObjectId))
            {
                return false;
            }

            if (!this.TimeStamp.Equals(other.TimeStamp))
            {
                return false;
            }

            // A null ParameterName on this packet makes this throw NullReferenceException.
            if (!this.ParameterName.Equals(other.ParameterName))
            {
                return false;
            }

            if (!this.Topic.Equals(other.Topic))
            {
                return false;
            }

            // Data compares by boxed value, so 1 as int and 1.0 as double are unequal.
            if (!this.Data.Equals(other.Data))
            {
                return false;
            }

            if (!this.dataType.Equals(other.dataType))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Four factors used to compute hash value of the message
            int hashValue = TimeStamp.GetHashCode() ^
                            ObjectId.GetHashCode() ^
                            ParameterName.GetHashCode() ^
                            Data.GetHashCode();

            return hashValue;
        }
    }
}
