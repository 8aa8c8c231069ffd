namespace XSigUtilityLibrary.Intersystem.Tokens {
    /// <summary>
    /// One join of an XSig stream. Index is the 1-based join number.
    /// </summary>
    public abstract class XSigToken {
        protected XSigToken(int index) {
            Index = index;
        }

        public int Index { get; private set; }

        public abstract XSigTokenType TokenType { get; }
    }
}
