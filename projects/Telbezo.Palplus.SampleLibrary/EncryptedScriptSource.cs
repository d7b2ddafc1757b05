/*
 * Carries an encrypted script, with its key numbers, signatures and session key, as one
 * ScriptSource and serializes it as an EncryptedScriptSource XML element. The public constructor
 * takes every part at once, while the internal one gives an empty instance for ReadXml to fill.
 * Key numbers are stored as attributes and byte arrays as base64 child elements. Null arrays are
 * left out on writing and untouched on reading. DecryptedData is not part of the XML, so it is
 * null after reading until it is set again.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Xml;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// A script given in encrypted form. Only the robot controller can decrypt it
    /// (<see cref="IMachineLayerAccess.DecryptData"/>); the plain text is then kept in
    /// <see cref="DecryptedData"/>.
    /// </summary>
    public class EncryptedScriptSource : ScriptSource
    {
        /// <summary>
        /// Name of the element WriteXml writes.
        /// </summary>
        internal const string ElementName = "EncryptedScriptSource";

        public EncryptedScriptSource(
            uint keyId,
            int encryptionKeyType,
            uint encryptionKeyVersion,
            uint signatureKeyVersion,
            byte[] data,
            byte[] dataSignature,
            byte[] encryptedHash,
            byte[] encryptedHashSignature,
            byte[] encryptedSessionKey,
            byte[] sessionKeySignature,
            string entryPoint)
            : base(entryPoint)
        {
            // The arrays are stored as the references given, so this instance and the caller share
            // their contents.
            this.Data = new EncryptedData
                        {
                            EncryptionInfo = new EncryptionInfo
                                             {
                                                 KeyId = keyId,
                                                 EncryptionKeyType = encryptionKeyType,
                                                 EncryptionKeyVersion = encryptionKeyVersion,
                                                 SignatureKeyVersion = signatureKeyVersion
                                             },
                            Data = data,
                            DataSignature = dataSignature,
                            EncryptedHash = encryptedHash,
                            EncryptedHashSignature = encryptedHashSignature,
                            EncryptedSessionKey = encryptedSessionKey,
                            SessionKeySignature = sessionKeySignature
                        };
        }

        /// <summary>
        /// Used before ReadXml: the entry point starts null, all key numbers start at 0, and all
        /// byte arrays stay null until read.
        /// </summary>
        internal EncryptedScriptSource()
            : base(null)
        {
            this.Data = new EncryptedData { EncryptionInfo = new EncryptionInfo() };
        }

        /// <summary>
        /// The encrypted script with its key information and signatures.
        /// </summary>
        public EncryptedData Data { get; private set; }

        /// <summary>
        /// The decrypted script text; null or empty until the robot has decrypted it.
        /// </summary>
        public string DecryptedData { get; set; }

        /// <summary>
        /// The encrypted hash of the script (which changes with the script), else the encrypted
        /// script itself.
        /// </summary>
        public override byte[] GetHashableData()
        {
            // An empty EncryptedHash counts as missing. If both arrays are null an empty array is
            // returned, so callers never get null.
            return this.Data.EncryptedHash != null && this.Data.EncryptedHash.Length > 0
                ? this.Data.EncryptedHash
                : this.Data.Data ?? new byte[0];
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Skips a leading declaration or whitespace, so that the attributes are read from the
            // element itself.
            reader.MoveToContent();
            this.EntryPoint = reader.GetAttribute("entryPoint");
            var info = this.Data.EncryptionInfo;
            // A missing or empty attribute reads as 0; a value that is not an unsigned 32-bit
            // number makes XmlConvert throw.
            info.KeyId = ReadUInt(reader, "keyId");
            info.EncryptionKeyType = (int)ReadUInt(reader, "encryptionKeyType");
            info.EncryptionKeyVersion = ReadUInt(reader, "encryptionKeyVersion");
            info.SignatureKeyVersion = ReadUInt(reader, "signatureKeyVersion");

            // A self-closing element has no children, so stepping past it leaves every byte array
            // as it was.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            // Enters the element; MoveToContent then skips whitespace so the loop starts at the
            // first child element or at the end tag.
            reader.ReadStartElement();
            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element)
            {
                var name = reader.LocalName;
                // ReadElementContentAsString moves past the child's end tag, so the next
                // MoveToContent lands on the following sibling. Each child is base64-decoded
                // before its name is checked, so an unknown child is read and dropped but must
                // still hold valid base64.
                var value = Convert.FromBase64String(reader.ReadElementContentAsString());
                switch (name)
                {
                    case "Data":
                        this.Data.Data = value;
                        break;
                    case "DataSignature":
                        this.Data.DataSignature = value;
                        break;
                    case "EncryptedHash":
                        this.Data.EncryptedHash = value;
                        break;
                    case "EncryptedHashSignature":
                        this.Data.EncryptedHashSignature = value;
                        break;
                    case "EncryptedSessionKey":
                        this.Data.EncryptedSessionKey = value;
                        break;
                    case "SessionKeySignature":
                        this.Data.SessionKeySignature = value;
                        break;
                }
                reader.MoveToContent();
            }
            // Consumes the end tag, so the reader ends after this element just as in the
            // empty-element branch.
            reader.ReadEndElement();
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            var info = this.Data.EncryptionInfo;
            writer.WriteStartElement(ElementName);
            // A null entry point is written as an empty attribute and therefore reads back as an
            // empty string, not null.
            writer.WriteAttributeString("entryPoint", this.EntryPoint ?? string.Empty);
            writer.WriteAttributeString("keyId", XmlConvert.ToString(info.KeyId));
            writer.WriteAttributeString("encryptionKeyType", XmlConvert.ToString(info.EncryptionKeyType));
            writer.WriteAttributeString("encryptionKeyVersion", XmlConvert.ToString(info.EncryptionKeyVersion));
            writer.WriteAttributeString("signatureKeyVersion", XmlConvert.ToString(info.SignatureKeyVersion));
            // Written in a fixed order, but ReadXml matches the elements by name.
            WriteBytes(writer, "Data", this.Data.Data);
            WriteBytes(writer, "DataSignature", this.Data.DataSignature);
            WriteBytes(writer, "EncryptedHash", this.Data.EncryptedHash);
            WriteBytes(writer, "EncryptedHashSignature", this.Data.EncryptedHashSignature);
            WriteBytes(writer, "EncryptedSessionKey", this.Data.EncryptedSessionKey);
            WriteBytes(writer, "SessionKeySignature", this.Data.SessionKeySignature);
            writer.WriteEndElement();
        }

        private static uint ReadUInt(XmlReader reader, string attributeName)
        {
            var value = reader.GetAttribute(attributeName);
            // Empty and missing are both treated as 0.
            return string.IsNullOrEmpty(value) ? 0u : XmlConvert.ToUInt32(value);
        }

        private static void WriteBytes(XmlWriter writer, string elementName, byte[] value)
        {
            // A null array writes nothing and so reads back as null; an empty array writes an
            // empty element, which decodes to an empty array.
            if (value != null)
            {
                writer.WriteElementString(elementName, Convert.ToBase64String(value));
            }
        }
    }
}
