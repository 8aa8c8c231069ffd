/*
 * Wraps one serial signal as a token. It passes the index to XSigToken, keeps a string value that
 * only the constructor sets, and always reports Serial as its type.
 */
namespace XSigUtilityLibrary.Intersystem.Tokens {
    public class XSigSerialToken : XSigToken {
        public XSigSerialToken(int index, string value) : base(index) {
            Value = value;
        }

        public string Value { get; private set; }

        public override XSigTokenType TokenType {
            get { return XSigTokenType.Serial; }
        }
    }
}
