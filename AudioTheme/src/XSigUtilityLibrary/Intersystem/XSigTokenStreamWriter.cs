using System;
using System.IO;
using XSigUtilityLibrary.Intersystem.Serialization;
using XSigUtilityLibrary.Intersystem.Tokens;

namespace XSigUtilityLibrary.Intersystem {
    /// <summary>
    /// Writes XSig tokens to a stream, which is closed on Dispose unless leaveOpen is set.
    /// </summary>
    public class XSigTokenStreamWriter : IDisposable {
        private readonly Stream _stream;
        private readonly bool _leaveOpen;

        public XSigTokenStreamWriter(Stream stream, bool leaveOpen) {
            _stream = stream;
            _leaveOpen = leaveOpen;
        }

        /// <summary>
        /// A digital token is two bytes: 0x80, with 0x20 set when the value is low, carrying bits
        /// 7-11 of the join offset (join - 1), then bits 0-6 of it. A serial token is 0xC8 carrying
        /// bits 7-9 of the offset, bits 0-6 of it, the text one byte a character, then 0xFF.
        /// </summary>
        public void WriteXSigData(XSigToken[] tokens) {
            foreach (var token in tokens) {
                int offset = token.Index - 1;
                switch (token.TokenType) {
                    case XSigTokenType.Digital:
                        _stream.WriteByte((byte)(0x80 | (((XSigDigitalToken)token).Value ? 0 : 0x20) | (offset >> 7 & 0x1F)));
                        _stream.WriteByte((byte)(offset & 0x7F));
                        break;
                    case XSigTokenType.Serial:
                        _stream.WriteByte((byte)(0xC8 | (offset >> 7 & 0x07)));
                        _stream.WriteByte((byte)(offset & 0x7F));
                        foreach (char c in ((XSigSerialToken)token).Value ?? string.Empty)
                            _stream.WriteByte((byte)c);
                        _stream.WriteByte(0xFF);
                        break;
                    default:
                        throw new XSigSerializationException("No writer for token type " + token.TokenType);
                }
            }
        }

        public void Dispose() {
            _stream.Flush();
            if (!_leaveOpen)
                _stream.Dispose();
        }
    }
}
