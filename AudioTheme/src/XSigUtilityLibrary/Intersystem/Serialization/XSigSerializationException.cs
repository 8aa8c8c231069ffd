using System;

namespace XSigUtilityLibrary.Intersystem.Serialization {
    /// <summary>
    /// Raised when XSig data does not fit the object it is read into.
    /// </summary>
    public class XSigSerializationException : Exception {
        public XSigSerializationException(string message) : base(message) {
        }
    }
}
