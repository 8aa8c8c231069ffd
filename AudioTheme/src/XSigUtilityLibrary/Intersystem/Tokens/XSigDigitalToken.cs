/*
 * Wraps one digital signal as a token. It passes the index to XSigToken, keeps a bool value that
 * only the constructor sets, and always reports Digital as its type.
 */
namespace XSigUtilityLibrary.Intersystem.Tokens {
    public class XSigDigitalToken : XSigToken {
        public XSigDigitalToken(int index, bool value) : base(index) {
            Value = value;
        }

        public bool Value { get; private set; }

        public override XSigTokenType TokenType {
            get { return XSigTokenType.Digital; }
        }
    }
}
