/*
 * Contract for types that convert to a sequence of XSig tokens and back.
 */
using System.Collections.Generic;
using XSigUtilityLibrary.Intersystem.Tokens;

namespace XSigUtilityLibrary.Intersystem.Serialization {
    public interface IXSigSerialization {
        IEnumerable<XSigToken> Serialize();
        T Deserialize<T>(IEnumerable<XSigToken> tokens) where T : class, IXSigSerialization;
    }
}
