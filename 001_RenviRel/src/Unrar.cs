using System;

namespace JalsaVel
{
    // PLACEHOLDER so the build compiles; to be filled by its issue.
    public class Unrar
    {
    }
    public class DataAvailableEventArgs : EventArgs { }
    public class ExtractionProgressEventArgs : EventArgs { }
    public class MissingVolumeEventArgs : EventArgs { }
    public class NewFileEventArgs : EventArgs { }
    public class NewVolumeEventArgs : EventArgs { }
    public class PasswordRequiredEventArgs : EventArgs { }
}
