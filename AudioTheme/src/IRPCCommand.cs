/// <summary>
/// Gives the JSON-RPC method name that Rpc.Send uses for each command.
/// </summary>
public interface IRPCCommand {
    string Method { get; }
}
