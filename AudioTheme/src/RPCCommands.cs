using Newtonsoft.Json;

/// <summary>
/// The commands QSYSClient sends to the core. Each object is the request's params; its Method is
/// the request's method and is not part of the params.
/// </summary>
public class NoOp : IRPCCommand {
    [JsonIgnore]
    public string Method { get { return "NoOp"; } }
}

public class GetComponents : IRPCCommand {
    [JsonIgnore]
    public string Method { get { return "Component.GetComponents"; } }
}

/// <summary>
/// One file for a loop player: the file's path on the core, its channel mode and the player
/// output it plays on.
/// </summary>
public class QsysFile {
    public string Name { get; set; }
    public string Mode { get; set; }
    public int Output { get; set; }
}

/// <summary>
/// Starts the files on the named loop player, once.
/// </summary>
public class LoopPlaySingle : IRPCCommand {
    [JsonIgnore]
    public string Method { get { return "LoopPlayer.Start"; } }
    public QsysFile[] Files { get; set; }
    public string Name { get; set; }
    public virtual bool Loop { get { return false; } }
}

/// <summary>
/// Starts the files on the named loop player, looping.
/// </summary>
public class LoopPlayLoop : LoopPlaySingle {
    public override bool Loop { get { return true; } }
}

/// <summary>
/// Stops the given outputs of the named loop player.
/// </summary>
public class LoopPlayCancel : IRPCCommand {
    [JsonIgnore]
    public string Method { get { return "LoopPlayer.Cancel"; } }
    public string Name { get; set; }
    public int[] Outputs { get; set; }
}
