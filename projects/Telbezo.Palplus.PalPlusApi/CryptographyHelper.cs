using System;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Identifies which key and key versions were used for one encrypted transfer.
    /// </summary>
    public class EncryptionInfo
    {
        public uint KeyId { get; set; }

        public int EncryptionKeyType { get; set; }

        public uint EncryptionKeyVersion { get; set; }

        public uint SignatureKeyVersion { get; set; }

        /// <summary>
        /// Example: "KeyId=3; EncryptionKeyType=1; EncryptionKeyVersion=2; SignatureKeyVersion=2".
        /// </summary>
        public override string ToString()
        {
            return String.Format("KeyId={0}; EncryptionKeyType={1}; EncryptionKeyVersion={2}; SignatureKeyVersion={3}", KeyId, EncryptionKeyType,
                                 EncryptionKeyVersion, SignatureKeyVersion);
        }
    }

    #region Encrypted Data

    /// <summary>
    /// This object contains the information related to the encrypted transfer activity.
    /// It is not necessary to encrypt all the elements, only certain parts might be included.
    /// </summary>
    public class EncryptedData
    {
        /// <summary>
		/// Contains the encryption information relating to the encrypted transfer.
		/// </summary>
        public EncryptionInfo EncryptionInfo { get; set; }

        /// <summary>
		/// Plain data, e.g. returned object to GetValueResponse
		/// </summary>
        public byte[] Data { get; set; }

        /// <summary>
		/// Encrypted hash of Data, so the client side can determine changes
		/// </summary>
        public byte[] EncryptedHash { get; set; }

        /// <summary>
		/// SHA256 Hash signed with asymmetric key
		/// </summary>
        public byte[] EncryptedHashSignature { get; set; }

        /// <summary>
		///  A session key to be used by the receiving party to unwrap the session encryption key.
		/// </summary>
        public byte[] EncryptedSessionKey { get; set; }

        /// <summary>
		/// SHA256 Hash signed with asymmetric key
		/// </summary>
        public byte[] SessionKeySignature { get; set; }

        /// <summary>
		/// Signature of encrypted data with asymmetric key (to verify sender origin)
		/// </summary>
        public byte[] DataSignature { get; set; }
    }

    #endregion
}
