/*
 * Kinds of XSig token (digital, analog or serial), with fixed numeric values.
 */
namespace XSigUtilityLibrary.Intersystem.Tokens {
    public enum XSigTokenType {
        Digital = 0,
        Analog = 1,
        Serial = 2,
    }
}
