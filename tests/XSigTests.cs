/*
 * Tests encode tokens with the library's stream writer and compare the bytes with fixed sequences,
 * and round-trip a StateObject through its token list.
 */
using System.IO;
using AudioTheme;
using XSigUtilityLibrary.Intersystem;
using XSigUtilityLibrary.Intersystem.Serialization;
using XSigUtilityLibrary.Intersystem.Tokens;
using Xunit;

public class XSigTests
{
    private static byte[] Write(params XSigToken[] tokens)
    {
        using (var ms = new MemoryStream())
        {
            // The writer's using block closes before ToArray, so all its output is in the stream.
            using (var writer = new XSigTokenStreamWriter(ms, true)) writer.WriteXSigData(tokens);
            return ms.ToArray();
        }
    }

    [Fact]
    public void TokensHaveTheProtocolBytes()
    {
        // Each case varies only the index, state or text, pinning the encoding for that input.
        Assert.Equal(new byte[] { 0x80, 0x0A }, Write(new XSigDigitalToken(11, true)));
        Assert.Equal(new byte[] { 0xA0, 0x0A }, Write(new XSigDigitalToken(11, false)));
        Assert.Equal(new byte[] { 0x81, 0x47 }, Write(new XSigDigitalToken(200, true)));
        Assert.Equal(new byte[] { 0xC8, 0x05, 0x31, 0x32, 0x33, 0x34, 0xFF }, Write(new XSigSerialToken(6, "1234")));
        Assert.Equal(new byte[] { 0xC9, 0x07, 0x41, 0xFF }, Write(new XSigSerialToken(136, "A")));
    }

    [Fact]
    public void StateObjectRoundTripsThroughTokens()
    {
        var state = new AudioFXclass.StateObject { Active = true, Message = "Ready" };
        var tokens = state.Serialize();
        Assert.Equal(new byte[] { 0x80, 0x00, 0xC8, 0x01, 0x52, 0x65, 0x61, 0x64, 0x79, 0xFF }, Write(System.Linq.Enumerable.ToArray(tokens)));
        // Deserializing into a fresh object proves the values come from the tokens.
        var copy = new AudioFXclass.StateObject().Deserialize<AudioFXclass.StateObject>(tokens);
        Assert.True(copy.Active);
        Assert.Equal("Ready", copy.Message);
        // A lone serial token at index 1 doesn't match the state's layout and must throw.
        Assert.Throws<XSigSerializationException>(() => state.Deserialize<AudioFXclass.StateObject>(new[] { new XSigSerialToken(1, "x") }));
    }
}
